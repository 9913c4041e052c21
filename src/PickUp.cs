/*
 * Lets the player act on the last interactable it touched with E or Space. Destroyable objects
 * become an inventory item name, locked ones unlock only when the inventory holds their Key, and
 * others are sent Action.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    public GameObject CIO;
    public Interactablehylly IH;
    public Inventory inventory;

    // Start is called before the first frame update
    void Start()
    {
        inventory = GetComponent<Inventory>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Interactable"))
        {
            CIO = other.gameObject;
            IH = CIO.GetComponent<Interactablehylly>();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving an object other than the remembered one keeps the current target.
        if(other.gameObject == CIO)
        {
            CIO = null;
            IH = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && CIO != null || (CIO != null && Input.GetKeyDown(KeyCode.Space)))
        {
            if(IH.Destroyable)
            {
                inventory.items.Add(IH.ItemName);
                Destroy(CIO);
            }
            else if(IH.Locked)
            {
                if(inventory.FindKey(IH.Key))
                {
                    CIO.SendMessage("Unlock");
                }
            }
            else
            {
                CIO.SendMessage("Action");
            }
            // The target is forgotten after any press, even a failed unlock, so the player must
            // enter the trigger again to retry.
            CIO = null;
            IH = null;
        }
    }
}
