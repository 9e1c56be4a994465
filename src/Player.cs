using UnityEngine;
public class Player : MonoBehaviour
{
    public float speed = 3f;
    private float checkRadius = 0.2f;
    private bool onGround;
    public Ground ground; 
    Vector2 targetPosition; // на какую позицию смещаться игроку
    Rigidbody2D rb2D;
    Position currPosition;
    public Transform groundCheck; // для определения того что игрок на земле
    public LayerMask whatIsGround;
    public GameObject deathMenu;
    public GameObject scorer;
    public static float speed_anim = 1;
    /// <summary>
    /// Static so coins can trigger the sound without a Player reference; the last Awake wins.
    /// </summary>
    static AudioSource audioSource;
    private Animator animator ;
    private float touchY;
    
    public static void PlayCoin(){
        audioSource.Play();
    }

    void Awake(){
        rb2D = GetComponent<Rigidbody2D>();
        animator =  GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
       

    }
  
    void Start()
    {
        // Clears the shared score left from the previous run.
        ScoreRating.score = 0;
        targetPosition = transform.position;
        currPosition = Position.Center;



    }

    void FixedUpdate()
    {
        IsGrounded(); // проверка на землю
    }

    void Update()
    {
        animator.speed = speed_anim; // скорость анимации
        
        // Lane changes are only allowed while the ground check touches whatIsGround.
        if (Input.GetKeyDown(KeyCode.UpArrow) && onGround){
            MoveUP();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) && onGround){
            MoveDown();
        }          
        if (Input.touchCount > 0){
             //получение информации о касании
            Touch touch = Input.GetTouch(0);
            // A swipe is judged from the start and end y of the first touch only; equal values do
            // nothing.
            if(touch.phase == TouchPhase.Began){ 
                // при начаоле касания получают значения по y
                touchY = touch.position.y;
            }else if(touch.phase == TouchPhase.Ended){ 
                // при окончании касания проверяют начало и конец становища. Если конечное и начальное значениня больше или наоборот меньше, значит игрок свиастнул
                // вверх или вниз, в проивном случае это было точечное нажатие и нельзя сдвигаться
                if(touchY < touch.position.y && onGround){
                    MoveUP();
                }else if(touchY > touch.position.y && onGround){
                    MoveDown();
                }
                //обновление последнего положения «пальца» по y
                touchY = touch.position.y;
            }


        }
        // Score rises once per frame, so it grows faster at higher frame rates.
        ScoreRating.score++; //увеличение счета
    } 
    private void Jump(){
        
        onGround = false;
        rb2D.AddForce(new Vector2(0, 8f), ForceMode2D.Impulse);
    }
    public int PositionPlayer { // свойсвто для передачи позиции игрока
        get{
            return (int)currPosition;
        }
        set{
            currPosition = (Position)value;
        }
    }
    private void MoveUP(){
        // From Up nothing happens, so the player cannot leave the top lane.
        if(currPosition == Position.Center){ // с нулевого положения на 1 положение
            currPosition = Position.Up;
            targetPosition = new Vector3(transform.position.x, transform.position.y+2, 0);
            transform.localScale = new Vector3(0.8f,0.8f,0.8f);
            transform.position = targetPosition;
            // Passes 1, which moves the road up to stay under the player.
            ground.ChangePosition((int)currPosition); // поменять положение трассы 
        }
        else if (currPosition ==  Position.Down){ // со второго положения на нулевое
            currPosition = Position.Center;
            targetPosition = new Vector3(transform.position.x, transform.position.y+2, 1);
            transform.localScale = new Vector3(1f,1f,1f);
            transform.position = targetPosition;
            // Center is 0, so 1 is passed to move the road up.
            ground.ChangePosition((int)currPosition+1);
        }
    }
    private void MoveDown(){
        // From Down nothing happens, keeping the player in three lanes.
        if (currPosition ==  Position.Up){ // с первого положения на 0 положение
            currPosition = Position.Center;
            targetPosition = new Vector3(transform.position.x, transform.position.y-2, 1);
            transform.localScale = new Vector3(1f,1f,1f);
            transform.position = targetPosition;
            // Passes 0, which makes Ground move down.
            ground.ChangePosition((int)currPosition);
        }
        else if (currPosition == Position.Center){// с нулевого положения на 2 положение
            currPosition = Position.Down;
            targetPosition = new Vector3(transform.position.x, transform.position.y-2, 3);
            transform.localScale = new Vector3(1.2f,1.2f,1.2f);
            transform.position = targetPosition;
            ground.ChangePosition((int)currPosition);
        }
    }
    public void Death(){
        // Destroy takes effect at frame end, so the menu lines below still run.
        Destroy(gameObject);
        deathMenu.SetActive(true);
        scorer.SetActive(false);
    }

    private void IsGrounded(){
        // проверка на землю
        onGround = Physics2D.OverlapCircle(groundCheck.position, checkRadius, whatIsGround);
    }
}
