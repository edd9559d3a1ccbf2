/*
 * Moves the player on the ground plane from raw axis input. The player's yaw follows the camera
 * rig, so movement is relative to where the camera faces.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed;
    public Transform cameras;

    float hori;
    float verti;

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, cameras.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
        hori = Input.GetAxisRaw("Horizontal");
        verti = Input.GetAxisRaw("Vertical");

        // Translate works in local space, so speed 5, hori 1 and a 0.02s frame move 0.1 units to
        // the player's right.
        transform.Translate(Vector3.right * speed * hori * Time.deltaTime);
        transform.Translate(Vector3.forward * speed * verti * Time.deltaTime);
    }
}
