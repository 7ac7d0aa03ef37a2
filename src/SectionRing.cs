/*
 * Collects child Ring components at Awake and, on ResetAll, resets and hides each ring, then shows
 * it again.
 */
using UnityEngine;

public class SectionRing : MonoBehaviour {
    private Ring[] rings;

	// Use this for initialization
	void Awake () {
        rings = transform.GetComponentsInChildren<Ring>();
	}

    public void ResetAll() {
        if (rings == null) return;

        for(int i=0; i< rings.Length; i++){
            rings[i].Reset();
            rings[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < rings.Length; i++)
        {
            int ran = Random.Range(0, 100);
                // Random.Range(0, 100) returns 0–99, which is always below 100, so every ring ends
                // up active.
                if (ran < 100)
            {
                rings[i].gameObject.SetActive(true);
            }
        }
    }
}
