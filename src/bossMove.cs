using UnityEngine;

public class bossMove : MonoBehaviour
{
    public float speed;

    private Vector2 movement = new Vector2();

    private Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        // Getting inputs  

        movement.x = Input.GetAxis("Horizontal");
        movement.y = Input.GetAxis("Vertical");
        // Keeps diagonal speed equal to straight speed, and lifts any partial axis input to full
        // speed, e.g. (0.3, 0) becomes (1, 0).
        movement.Normalize();
        // Apply movement
        rb2d.velocity = movement * speed;
        
    }
}
