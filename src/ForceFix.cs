using UnityEngine;

/// <summary>
/// Applies a zero force each frame on its Rigidbody.
/// </summary>
public class ForceFix : MonoBehaviour
{
    void Update()
    {
        GetComponent<Rigidbody>().AddForce(new Vector3(0f, 0f, 0f));
    }
}
