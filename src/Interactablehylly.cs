using UnityEngine;

public class Interactablehylly : MonoBehaviour
{
    public string ItemName;
    public bool Destroyable;
    public bool Locked;
    public string Key;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Tells a parent lock to enable its door, then removes this lock object.
    /// </summary>
    void Unlock()
    {
        Locked = false;
        SendMessageUpwards("EnableUsage");
        Destroy(gameObject);
    }
}
