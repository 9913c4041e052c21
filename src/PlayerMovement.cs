/*
 * Moves the player's Rigidbody2D by input forces, tracks a short action window for E or Space, and
 * offers teleport and caught handlers reached by message.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 5f;
    public bool moving;
    public bool doing;
    public float actiontime;
    public float maxspeed;

    public Rigidbody2D rb2d;
    public Vector2 Velocity;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Velocity = rb2d.velocity;
        Movement();
    }

    void Movement()
    {
        float movementX;
        // While speed along an axis is above maxspeed in either direction, input on that axis is
        // ignored, so force stops adding to it.
        if(Velocity.x > maxspeed || Velocity.x < -maxspeed)
        {
            movementX = 0;
        }
        else
        {
            movementX = Input.GetAxis("Horizontal");
        }
        float movementY;
        if(Velocity.y > maxspeed || Velocity.y < -maxspeed)
        {
            movementY = 0;
        }
        else
        {
            movementY = Input.GetAxis("Vertical");
        }
        rb2d.AddForce(new Vector2(movementX, movementY) * speed);

        // A press starts only when actiontime is exactly 0. It then falls by 0.1 per frame,
        // keeping doing true for about ten frames, and the else branch snaps it back to 0 so the
        // next press can start.
        if((Input.GetKeyDown(KeyCode.Space) && actiontime == 0f) || (Input.GetKeyDown(KeyCode.E) && actiontime == 0f))
        {
            actiontime = 1f;
            doing = true;
        }
        else if(actiontime > 0f)
        {
            actiontime += -0.1f;
            doing = true;
        }
        else
        {
            doing = false;
            actiontime = 0f;
        }
    }

    void TeleportUpBig()
    {
        transform.Translate(Vector3.right * 29);
    }

    void TeleportDownBig()
    {
        transform.Translate(Vector3.left * 29);
    }

    void TeleportUp()
    {
        transform.Translate(Vector3.right * 26);
    }

    void TeleportDown()
    {
        transform.Translate(Vector3.left * 26);
    }

    void Spotted()
    {
        GameObject gc = GameObject.FindGameObjectWithTag("GameController");
        if (gc != null)
        {
            gc.SendMessage("ChangeScene", 2);
        }
    }
}
