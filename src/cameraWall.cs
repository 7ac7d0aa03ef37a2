/*
 * Once the game has started, deactivates the parent of any entering trigger collider named
 * SectionWall.
 */
using UnityEngine;

public class cameraWall : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {

        if (!GameData.isStarted)
            return;

        if (col.name == "SectionWall")
        {
            col.transform.parent.gameObject.SetActive(false);
        }
    }
	
}
