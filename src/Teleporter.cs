/*
 * When something tagged Player enters, sends one of four teleport messages to the assigned player
 * object, chosen by up and OneToTwo. In PlayerMovement these shift it 29 units for OneToTwo or 26
 * otherwise, right when up and left when not.
 */
using UnityEngine;


public class Teleporter : MonoBehaviour
{
    public bool up;
    public bool OneToTwo;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            if(up)
            {
                if(OneToTwo)
                {
                    player.SendMessage("TeleportUpBig");
                }
                else
                {
                    player.SendMessage("TeleportUp");
                }
            }
            else
            {
                if(OneToTwo)
                {
                    player.SendMessage("TeleportDownBig");
                }
                else
                {
                    player.SendMessage("TeleportDown");
                }
            }
        }
    }
}
