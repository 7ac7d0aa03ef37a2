/*
 * Paints per-vertex colors on a mesh so each of six faces shows a four-corner gradient set in the
 * inspector. Awake caches the mesh. Later, DoApply builds a color array as long as the vertex
 * array, fills 24 fixed slots from the six face classes and writes it back. DoApply must run after
 * Awake and expects at least 24 vertices in a fixed face layout.
 */
using UnityEngine;


using System;
public class GradientVerts : MonoBehaviour
{
	public Top top;
	public Bottom bottom;
	public Left left;
	public Right right;
	public Front front;
	public Back back;
	
	
	/// <summary>
	/// Read through MeshFilter.mesh, which gives this object its own mesh instance, so the colors
	/// do not change the shared mesh asset.
	/// </summary>
	Mesh msh;
    public bool isApply ;
	void Awake()
	{
		msh = GetComponent<MeshFilter>().mesh;
	}

	//now you can set the colors from the inspector
	[Serializable]
	public class Top
	{
		
		/// <summary>
		/// Each corner defaults to white, so a face left unset stays white after DoApply.
		/// </summary>
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
		
	}
	[Serializable]
	public class Bottom
	{
		
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
		
	}
	[Serializable]
	public class Left
	{
		
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
		
	}

	[Serializable]
	public class Right
	{
		
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
		
	}

	[Serializable]
	public class Front
	{
		
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
		
	}

	[Serializable]
	public class Back
	{
		
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
		
	}

    /// <summary>
    /// Vertices 0–3 take back, 4, 5, 8, 9 top, 6, 7, 10, 11 front, 12–15 bottom, 16–19 left and
    /// 20–23 right, so indexes 0 to 23 are each written exactly once.
    /// </summary>
    public void DoApply(){
        // With fewer than 24 vertices, the fixed writes throw IndexOutOfRangeException. Any vertex
        // past 23 keeps the default Color, which is all zeros.
        Color[] colors = new Color[msh.vertices.Length];

        colors[4] = top.downRight;
        colors[5] = top.downLeft;
        colors[8] = top.uppearRight;
        colors[9] = top.uppearLeft;
       
        colors[12] = bottom.uppearRight;
        colors[13] = bottom.downLeft;
        colors[14] = bottom.uppearLeft;
        colors[15] = bottom.downRight;
      

        colors[16] = left.downLeft;
        colors[17] = left.uppearRight;
        colors[18] = left.downRight;
        colors[19] = left.uppearLeft;
        colors[20] = right.downLeft;
        colors[21] = right.uppearRight;
        colors[22] = right.downRight;
        colors[23] = right.uppearLeft;
        

        colors[6] = front.downRight;
        colors[7] = front.downLeft;
        colors[10] = front.uppearRight;
        colors[11] = front.uppearLeft;

        colors[0] = back.downRight;
        colors[1] = back.downLeft;
        colors[2] = back.uppearRight;
        colors[3] = back.uppearLeft;

        // The whole array is assigned at once because Mesh.colors works on copies. Its length
        // matches the vertex count.
        msh.colors = colors;
    }

}
