/*
 * Holds references to one section's SectionBonus and SectionRing. Start is empty.
 */
using UnityEngine;

public class SectionParent : MonoBehaviour {
    public SectionBonus sb;
    public SectionRing sr;

    void Start () {
    }
	
 
}
