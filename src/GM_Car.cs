using UnityEngine;
using System;
using UnityEngine.UI;

public class GM_Car : MonoBehaviour
{
    //prefabs for cars
    public Car first_car;
    public Car second_car;
    public Car third_car;
    System.Random rand = new System.Random();
    public static float sub;
    public static float timer = 1.5f; // таймер для запуска и создания машин
    public static float speed_cars = 15f; // скорости машины
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {   
        timer -= Time.deltaTime;
        //через NEXT random.Range(0,3) не работает, crash app
        if(timer <= 0){ // по истечении таймера таймер снова обновляется и с новой скоростью создаются машины
            // Next(3) gives 0, 1 or 2, matching the three lanes in SpawnCar.
            SpawnCar(rand.Next(3));
            // For example sub 0.5 gives a gap of 1 second before the next car.
            timer = 1.5f - sub;
        }
    }
    /// <summary>
    /// Instance wrapper over the static, so all spawners share one value.
    /// </summary>
    public float Speed_Cars{ // свойка для передачи скорости машин
        get{
            return speed_cars;
        }
        set{
            speed_cars = value;
        }
    }
    /// <summary>
    /// Each lane has its own y, z depth and scale to fake perspective; these must match Player,
    /// Ground and Gm_Coin.
    /// </summary>
    public void SpawnCar(int value){
        if( value == 0 ) // Создание машины на 1 лайне с нужными параметрами
        {
            Car car = Instantiate(first_car, new Vector3(16, -1.8f, 0), Quaternion.identity);
            car.transform.localScale = new Vector3(1f,1f,1f);
            car.SpeedCar = speed_cars;
            // Lane value is stored so a collision only counts in the same lane.
            car.CarPosition = value;
        }
        else if (value == 1) // Создание машины на 0 лайне с нужными параметрами

        {
            Car car = Instantiate(second_car, new Vector3(16, -0.3f, 2), Quaternion.identity);
            car.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
            car.SpeedCar = speed_cars;
            car.CarPosition = value;
        }
        else if (value == 2) // Создание машин на 2 лайне с нужными параметрами
        {
            Car car = Instantiate(third_car, new Vector3(16, -4.43f, 4), Quaternion.identity);
            car.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
            car.SpeedCar = speed_cars;
            car.CarPosition = value;
        }
    

    }
    
}
