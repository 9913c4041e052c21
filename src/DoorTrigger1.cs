using UnityEngine;

/// <summary>
/// Forwards a player standing in this trigger to a parent Door, choosing the swing direction with
/// TriggerTwo.
/// </summary>
public class DoorTrigger1 : MonoBehaviour
{
    public bool TriggerTwo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            if(!TriggerTwo)
            {
                // Sent every frame the player stays; Door ignores it until Ready.
                SendMessageUpwards("Trigger1");
            }
            else
            {
                SendMessageUpwards("Trigger2");
            }
        }
    }
}
