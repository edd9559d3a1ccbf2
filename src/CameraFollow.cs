using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// Must be assigned; Update dereferences it every frame.
    /// </summary>
    public Transform player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies position only, so the camera keeps its own rotation.
        transform.position = player.position;
    }
}
