/*
 * Scrolls a background piece along world x by a scaled offset and, once its local x drops below
 * -496, jumps it to 496 so it loops.
 */
using UnityEngine;

public class BG_Shapes : MonoBehaviour {

	private Transform localTransform;
	private Vector3  initialPos;
	public int partsCount;
	public float speed=1;

	// Use this for initialization
	void Start () {
		localTransform = transform;
		initialPos = localTransform.localPosition;
	}

	public void ResetBefore()
	{

	}
	public void PefromOffset(float offset)
	{
		localTransform.position += new Vector3 (offset*speed * 3,0,0);
	}
	// Update is called once per frame
	void Update () {
		if (localTransform.localPosition.x < -496) {
			// Only leftward travel wraps.
			localTransform.localPosition = new Vector3(496 , 0,0);
		}

	}
}
