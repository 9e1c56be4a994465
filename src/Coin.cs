using UnityEngine;

public class Coin : MonoBehaviour
{

    public static float speed = 0f; //скорость коина
    Vector2 target;

    void Start()
    {
        // Overwrites the shared static speed, so every live coin adopts the speed the newest coin
        // reads; 15 car speed gives 10.
        speed = GM_Car.speed_cars - 5f;
        target = new Vector2(transform.position.x, transform.position.y);
    }

    void Update()
    {
        // The target runs speed units ahead each frame so MoveTowards never stops the coin.
        target.x += speed * -1f; 
        transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime); // постепенное приближение монеты к цели
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // проверка на столкновение с игроком
        if ((collision.transform.GetComponent<Player>()) != null)
        {
            // Plays through the static source that Player sets in Awake.
            Player.PlayCoin();
            Destroy(this.gameObject);
            ScoreRating.score +=100; //увеличение счета
            CountCoinScript.coins++; // прибавление монеты
        }
    }
}
