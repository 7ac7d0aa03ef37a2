/*
 * Moves the object on an ellipse around center in the local XY plane, advancing the angle by speed
 * radians per second.
 */
using UnityEngine;

public class RoundPath : MonoBehaviour {

    public float speed = 1;
    private float angle = 0;

    public Vector3 center = new Vector3(0, 1, 0);
    public float radiusA = 5;
    public float radiusB = 10;

    private Transform localTransform;
	// Use this for initialization
    void Start()
    {
        localTransform = transform;
    }
	void Update () {

        angle += speed * Time.deltaTime;

        // At angle 0 the offset is (radiusA, 0), and at π/2 it is (0, radiusB).
        var offsetA = radiusA * Mathf.Cos(angle);
        var offsetB = radiusB * Mathf.Sin(angle);
        localTransform.localPosition = center + new Vector3(offsetA, offsetB, 0);
	}
}
