/*
 * Lets an object be dragged by the mouse through a guide transform. While the button is held,
 * physics is suspended and the object is parented to guide; on release it drops back under
 * gravity.
 */
using UnityEngine;

public class Locomotion : MonoBehaviour
{
    public Transform guide;
    // Start is called before the first frame update
    Rigidbody body;
    void Start()
    {
        body = GetComponent<Rigidbody>();
        body.useGravity = true;
    }

    void OnMouseDown()
    {
        body.useGravity = false;
        body.isKinematic = true;
        transform.position = guide.position;
        // Parenting keeps it following the guide until release.
        transform.parent = guide;
    }

    void OnMouseUp()
    {
        body.useGravity = true;
        body.isKinematic = false;
        transform.position = guide.position;
        transform.parent = null;
    }
}
