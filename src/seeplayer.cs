/*
 * While the player stays in this trigger, casts a line from this object to the player and sends
 * Spotted only when nothing else blocks it.
 */
using UnityEngine;

public class seeplayer : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The line starts inside the monster's own colliders, so those are left out of it.
            bool startIn = Physics2D.queriesStartInColliders;
            Physics2D.queriesStartInColliders = false;
            RaycastHit2D hit = Physics2D.Linecast(gameObject.transform.position, other.transform.position);
            // Restored right away, since the setting is global to all 2D queries.
            Physics2D.queriesStartInColliders = startIn;
            Debug.DrawLine(gameObject.transform.position, other.transform.position);
            // Only the first collider on the line counts, so a wall in between is logged instead.
            if (hit && hit.collider.gameObject.CompareTag("Player"))
            {
                 other.SendMessage("Spotted");
                 Debug.Log("Spotted Player");
            }
             else if(hit)
            {
                Debug.Log("We hit " + hit.collider.gameObject.name);
            }
        }
    }
}
