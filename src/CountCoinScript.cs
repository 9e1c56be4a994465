using UnityEngine;
using UnityEngine.UI;

public class CountCoinScript : MonoBehaviour
{

    /// <summary>
    /// Static total shared with Coin, which increments it on pickup.
    /// </summary>
    public static int coins = 0;
    Text text;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        text.text = coins.ToString();
    }
}
