/*
 * Loads scene index 3 through the assigned scene manager when the player enters.
 */
using UnityEngine;

public class WinScript : MonoBehaviour
{
    public GameObject Scenemanager;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            Scenemanager.SendMessage("ChangeScene", 3);
        }
    }
}
