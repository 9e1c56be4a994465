using UnityEngine;
using System;

public class Gm_Coin : MonoBehaviour
{
    public Coin coin;
    float timer = 4f; // таймер для запуска и создания коинов( не связано с созданием машин)
    System.Random rand = new System.Random();

    void Update()
    {
        timer -= Time.deltaTime;
        //через NEXT random.Range(0,3) не работает, crash app
        if(timer <= 0){ // по истечении таймера таймер снова обновляется и создаются коины
            SpawnCoin(rand.Next(3));
            // Coin spacing is fixed and does not speed up with the cars.
            timer = 4f;
        }
    }

    // Создание коина на трассе с нужной позицией
    private void SpawnCoin(int value){
       // Same lane y and scale as the cars, so coins sit on the car lanes.
       if( value == 0 )
        {
            Coin coin2 = Instantiate(coin, new Vector3(16, -1.8f, transform.position.z), Quaternion.identity);
            coin2.transform.localScale = new Vector3(1f,1f,1f);
        }
        else if (value == 1)
        {
            Coin coin2 = Instantiate(coin, new Vector3(16, -0.3f, transform.position.z), Quaternion.identity);
            coin2.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
        }
        else if (value == 2)
        {
            Coin coin2 = Instantiate(coin, new Vector3(16, -4.43f, transform.position.z), Quaternion.identity);
            coin2.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
        }
    }
}
