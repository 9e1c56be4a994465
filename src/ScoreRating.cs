using UnityEngine;
using UnityEngine.UI;

public class ScoreRating : MonoBehaviour
{
    /// <summary>
    /// Static, reset by Player.Start and raised by Player and Coin.
    /// </summary>
    public static int score = 0;
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        text.text = score.ToString();
    }
}
