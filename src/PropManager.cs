/*
 * A component that runs in edit mode and stores inspector choices: four prefab arrays for top and
 * bottom, normal and angled, four size selectors and a GenerateObject toggle. Start is empty.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PropManager : MonoBehaviour {
    /// <summary>
    /// Each size enum starts at None and has no Size_Nine, so Size_Ten has the underlying value 9.
    /// </summary>
    public enum topnormal{
        None,
        Size_One,
        Size_Two,
        Size_Three,
        Size_Four,
        Size_Five,
        Size_Six,
        Size_Seven,
        Size_Eight, 
        Size_Ten
        
    }
    public enum topangled{
        None,
        Size_One,
        Size_Two,
        Size_Three,
        Size_Four,
        Size_Five,
        Size_Six,
        Size_Seven,
        Size_Eight,
        Size_Ten
    }

    public enum bottomnormal{
        None,
        Size_One,
        Size_Two,
        Size_Three,
        Size_Four,
        Size_Five,
        Size_Six,
        Size_Seven,
        Size_Eight, 
        Size_Ten
    }


    public enum bottomangled
    {
        None,
        Size_One,
        Size_Two,
        Size_Three,
        Size_Four,
        Size_Five,
        Size_Six,
        Size_Seven,
        Size_Eight,
        Size_Ten
    }

    public GameObject[] TopNormal;
    public GameObject[] TopAngled;
    public GameObject[] BottomNormal;
    public GameObject[] BottomAngled;

    /// <summary>
    /// Space only adds vertical gaps in the inspector, separating the top selectors from the arrays
    /// above.
    /// </summary>
    [Space(20)]
    public topnormal TopSetNormal;
    public topangled TopSetAngled;


    [Space(20)]
    public bottomnormal BottomSetNormal;
    public bottomangled BottomSetAngled;
    [Space(40)]
    public bool GenerateObject =false;
    // Use this for initialization
    void Start () {
	
	}
}
