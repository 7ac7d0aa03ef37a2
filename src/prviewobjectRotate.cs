/*
 * Spins the object one degree per frame about its local X axis.
 */
using UnityEngine;

public class prviewobjectRotate : MonoBehaviour {
    private float speed = 1.0f;
    void Awake() {
        speed = Random.Range(0.7f, 0.95f);
    }
    void Update()
    {
        transform.Rotate(Vector3.right, Space.Self);
    }
}
