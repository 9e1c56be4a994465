using UnityEngine;

/// <summary>
/// Only a single-finger touch is checked, and the branch does nothing yet.
/// </summary>
public class AndroidCOntroller : MonoBehaviour
{
    // Update is called once per frame

    void Update()
    {
        if (Input.touchCount == 1)
        {
        }
    }
}
