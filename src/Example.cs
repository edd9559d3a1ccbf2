using UnityEngine;

/// <summary>
/// Empty behaviour with no fields; Unity still calls its hooks.
/// </summary>
public class Example : MonoBehaviour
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
