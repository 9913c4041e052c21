using UnityEngine;

/// <summary>
/// Lets a vision trigger spot the player only when a linecast reaches the player first, so walls in
/// between block sight.
/// </summary>
public class seeplayer : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            RaycastHit2D hit = Physics2D.Linecast(gameObject.transform.position, other.transform.position);
            Debug.DrawLine(gameObject.transform.position, other.transform.position);
            // The first collider hit may be the monster's own, which would count as blocked.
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
