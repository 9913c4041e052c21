using UnityEngine;

/// <summary>
/// Holds no behaviour; Start is empty.
/// </summary>
public class Rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
