using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public List<string> items;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Keys are plain item names; any picked-up item whose name matches counts, and duplicates are
    /// allowed.
    /// </summary>
    public bool FindKey(string key)
    {
        if(items.Contains(key))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
