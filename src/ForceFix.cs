/*
 * Applies a zero force to the attached Rigidbody every frame.
 */
using UnityEngine;

public class ForceFix : MonoBehaviour
{
    void Update()
    {
        GetComponent<Rigidbody>().AddForce(Vector3.zero);
    }
}
