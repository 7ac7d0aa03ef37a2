/*
 * Rotates the object each frame from mouse movement, logging its rotation first.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
    public float RotationSpeed = 5;
    void Update()
    {
        Debug.Log(transform.rotation);

        Debug.Log(transform.eulerAngles);

        Vector3 Rotation = transform.eulerAngles;

        // Mouse Y is negated to invert pitch, and roll is forced to 0. For example, speed 5 at
        // 0.02 s per frame turns 0.1 degrees per axis unit.
        transform.eulerAngles = new Vector3(Rotation.x + Input.GetAxis("Mouse Y") * -RotationSpeed * Time.deltaTime,
           Rotation.y + Input.GetAxis("Mouse X") * RotationSpeed * Time.deltaTime, 0.0f);

    }
}
