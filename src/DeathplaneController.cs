using UnityEngine;

/// <summary>
/// This script has no behaviour. Anything the object does comes from its other components.
/// </summary>
public class DeathplaneController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
