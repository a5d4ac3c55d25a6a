using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it attaches only as an empty component.
/// </summary>
public class sauceBtn : MonoBehaviour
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
