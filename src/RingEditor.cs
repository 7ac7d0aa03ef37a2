/*
 * A component that runs in edit mode, holding a flag and a ring reference. Start is empty.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RingEditor : MonoBehaviour {
    public bool isDo= false;
    public GameObject updatedRing;

	void Start () {
	
	}


}
