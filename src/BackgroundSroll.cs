/*
 * Scrolls this object's texture sideways each frame at a shared static speed.
 */
using UnityEngine;

public class BackgroundSroll : MonoBehaviour
{
    public static float speed = 0.5f; // скорость background
    private Renderer rend;
    Vector2 offset = Vector2.zero;

    void Awake()
    {
        rend = GetComponent<Renderer>();
    }

    private void Update()
    {
        // Scaling by deltaTime keeps the drift per second independent of frame rate.
        offset = new Vector2(Time.deltaTime * speed, 0f);
        // Offsets the texture's position x
        rend.material.mainTextureOffset += offset;
    }
}
