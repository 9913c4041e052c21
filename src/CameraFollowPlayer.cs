using UnityEngine;

/// <summary>
/// Snaps the camera to the player's x and y every frame while keeping its own z so the scene stays
/// in view.
/// </summary>
public class CameraFollowPlayer : MonoBehaviour
{

    public GameObject player;
    public bool followPlayer = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(followPlayer)
        {
            CamFollowPlayer();
        }
    }

    /// <summary>
    /// Public so other scripts can stop following, for example at the end of a run.
    /// </summary>
    public void setFollowPlayer(bool val)
    {
        followPlayer = val;
    }

    void CamFollowPlayer()
    {
        Vector3 newpos = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
        transform.position = newpos;
    }
}
