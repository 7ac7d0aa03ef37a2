/*
 * In edit and play mode, repaints every vertex of this mesh with newColor each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class vertUpdate : MonoBehaviour {

    public Color newColor = Color.white;

    /// <summary>
    /// The field is static, so all instances share one palette, and each instance's Start rewrites
    /// the same four entries.
    /// </summary>
    public static Color[] shapeColors = new Color[4];

	// Use this for initialization
	void Start () {
        shapeColors[0] = new Color32(65, 148, 255, 255);
        shapeColors[1] = new Color32(246, 72, 147, 255);
        shapeColors[2] = new Color32(160, 95, 255, 255);
        shapeColors[3] = new Color32(83, 226, 104, 255);

    }
	
	// Update is called once per frame
	void Update () {
        // MeshFilter.mesh gives a per-object instance, so the shared mesh asset stays unchanged.
        Mesh myMesh = GetComponent<MeshFilter>().mesh;
        Color[] meshColor = new Color[myMesh.vertices.Length];
        for (int i = 0; i < myMesh.vertices.Length; i++) {
            meshColor[i] = newColor;

        }

        myMesh.colors = meshColor;
	}
}
