using UnityEngine;

public class GM : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Resets statics that otherwise carry values over from the previous run.
        GM_Car.speed_cars = 15f;
        GM_Car.sub = 0f;
        GM_Car.timer = 1.5f;
        BackgroundSroll.speed = 0.5f;
        Player.speed_anim = 1;
    }

    // Update is called once per frame
    void Update()
    {
        Player.speed_anim +=Time.deltaTime/10000; //скорость воспроизведения анимации бега
        if (GM_Car.speed_cars <= 30){
            // Per-frame step, so the ramp depends on frame rate; it stops shortly after reaching
            // 30.
            GM_Car.speed_cars+=0.01f; //увеличение скорости машин
        }
        BackgroundSroll.speed += Time.deltaTime/800; // скорость background
       if (GM_Car.sub <= 0.9f){
            // Capped near 0.9, so the spawn interval falls from 1.5 to about 0.6 seconds.
            GM_Car.sub +=0.0004f;
        }

    }
}
