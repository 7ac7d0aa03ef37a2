/*
 * Collects the section's child box colliders and, on ResetAll, re-rolls which of them are active.
 */
using UnityEngine;

public class SectionBonus : MonoBehaviour {

    private BoxCollider[] points;

	// Use this for initialization
	void Awake () {
        // By default, GetComponentsInChildren skips inactive children, so only colliders active at
        // Awake are kept.
        points = transform.GetComponentsInChildren<BoxCollider>();
	}

    public void ResetAll()
    {
        if (points == null) return;

        for (int i = 0; i < points.Length; i++)
        {
            points[i].gameObject.SetActive(false);
        }
        // Each collider is shown on its own when a roll of 0–99 is below Set_InGameCubeFrequency.
        // For example, a value of 30 gives each a 30% chance.
        for (int i = 0; i < points.Length; i++)
        {
            int ran = Random.Range(0, 100);
            if (ran < GameData.Set_InGameCubeFrequency)
            {
                points[i].gameObject.SetActive(true);
            }
        }
    }
}
