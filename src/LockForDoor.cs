using UnityEngine;

/// <summary>
/// Keeps a locked door's Door component disabled so its Update never runs until EnableUsage.
/// </summary>
public class LockForDoor : MonoBehaviour
{
    public bool locked;
    public Door door;
    // Start is called before the first frame update
    void Start()
    {
        door = GetComponent<Door>();
        if(locked)
        {
            door.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void EnableUsage()
    {
        locked = false;
        // SendMessage is still delivered to disabled components, so a disabled door can still
        // receive triggers that set its flags.
        door.enabled = true;
    }
}
