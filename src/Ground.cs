using UnityEngine;

public class Ground : MonoBehaviour
{
    public Player player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //Изменение позиции трассы (одна из 3 позиций)
    public void ChangePosition(int value){ 
        // Only value 1 moves the road up; 0 and 2 both move it down by two units.
        int direction = 0;
        if(value == 1){
            direction = 1;
        }
        else{
            direction = -1;
        }
        // The z component is dropped, setting z to zero.
        transform.position = new Vector3(transform.position.x, transform.position.y + 2 * direction);
    }
    // Изменение размера трассы (одна из 3 позиций)
    public void ChangeScale(int value){ 
        if(value == 0){
            transform.localScale = new Vector3(1f,1f,1f);
        }
        else if(value == 1){
            transform.localScale = new Vector3(0.8f,0.8f,0.8f);
        }
        else if(value == 2){
            transform.localScale = new Vector3(1.2f,1.2f,1.2f);
        }
    }
}
