/*
 * When this trigger meets a collider tagged SectionWall, it asks HoleManager for a new section and
 * deactivates that wall.
 */
using UnityEngine;

public class PlayerSectionWall : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "SectionWall")
        {
            HoleManager._instance.GenerateSection();
            col.gameObject.SetActive(false);
            Debug.Log("Section wall Detected" + NGUI_Manager._instance.gameplay.Maincam.transform.localPosition);
        }
    }
}
