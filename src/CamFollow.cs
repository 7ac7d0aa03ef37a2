/*
 * Eases the camera along x toward the player plus a fixed offset and, whenever its local x changed
 * since last frame, shifts four background sets by the negated change so they scroll against it.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {
	public Transform Player;
	static public float intialZDiff=0;
	float Zdiff, Ydiff;
	float Xdiff;
	public static Vector3 initialCamPos;
	private Transform localTransform;

	public bool XFollow;
	public bool YFollow;
	public bool ZFollow;

	[HideInInspector]
	public float PrevZ;
	[HideInInspector]
	public  float PrevY;
	[HideInInspector]
	public float PrevX;
	float diff;
	// Use this for initialization
	void Awake () {
		initialCamPos = transform.localPosition;
		localTransform = transform;
		if (XFollow) {
			Xdiff = transform.position.x - Player.transform.position.x;
			PrevX  = localTransform.localPosition.x;

		}
	}
	public void SetInitialDiff()
	{
		if (ZFollow) {
			Zdiff = intialZDiff;
		}
	}
	/// <summary>
	/// Re-reads the offset and PrevX so the next Update sees no change and backgrounds are not
	/// shifted.
	/// </summary>
	public void RecalculateDiff()
	{
		if (XFollow) {
			Xdiff = transform.position.x - Player.transform.position.x;
			PrevX  = localTransform.localPosition.x;
		}
		
	}
	// Update is called once per frame
	void Update () {
		if (XFollow) {
			if(PrevX != localTransform.localPosition.x)
			{
				// Moving from 10 to 12 gives diff 2, so backgrounds get -2.
				diff =   localTransform.localPosition.x - PrevX;
				NGUI_Manager._instance._3d.Par_set1.PefromOffset(-diff);
				NGUI_Manager._instance._3d.Par_set2.PefromOffset(-diff);
				
				NGUI_Manager._instance._3d.set1.PefromOffset(-diff);
				
				NGUI_Manager._instance._3d.set2.PefromOffset(-diff);
				PrevX = localTransform.localPosition.x;
			}

			// At smoothDeltaTime 0.02 the factor is 0.07, closing 7% of the gap.
			localTransform.position = Vector3.Lerp(localTransform.position,new Vector3(Player.transform.position.x+Xdiff,localTransform.position.y,localTransform.position.z),Time.smoothDeltaTime*3.5f);

		}
		
	}
}
