using UnityEngine;

/// <summary>
/// Order matters: Center=0, Up=1, Down=2 are the ints GM_Car passes as lane values and Player
/// compares against.
/// </summary>
enum Position{ // позиции для машин
Center,
Up,
Down
} 

public class Car : MonoBehaviour
{
    [SerializeField] private float speed = 15f; // скорость машины
    Vector2 target; // куда ззадать точку
    Position car_position; // для сравнения с Position player
    int direction = -1; // для того чтобы машина двигалась 
    float distance = 1f;

    void Start()
    {
        target = transform.position;
        // Mirrors the spawn x around zero, so a car spawned at x=16 first aims at x=-16.
        target.x *= direction;
    }

    // Update is called once per frame
    void Update()
    {   
        // Re-issued every frame, but each call keeps its own timer, so the car is destroyed three
        // seconds after its first Update.
        Destroy(gameObject, 3f);
        // uodate vector
        target.x += distance * direction;
        // The target moves one unit left each frame, so the car keeps going after reaching the
        // mirrored point and moves at speed units per second.
        transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime);// постепенное приближение машины к цели;
        
        
    }
    public float SpeedCar{  //свойство для передачи скорости машины из генератора, в котором создается машина.
        get{
            return speed;
        }set{
            speed = value;
        }
    }
    public int CarPosition{ // свойство для передачи позиции
        get{
            return (int)car_position;
        }
        set{
            car_position = (Position)value;
        }
    }
    public void SetSize() { 
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Player player = collision.transform.GetComponent<Player>();
        if (player != null) // столкновения с игроком
        {
            // Contact only kills when the car and the player share a lane.
            if ((int)car_position == player.PositionPlayer)
            {
                player.Death();
            }
        }
    }
}
