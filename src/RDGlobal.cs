using UnityEngine;

public static class RDGlobal {

	/// <summary>
	/// Multiplies r, g and b by factor, up to 1 each, and keeps alpha.
	/// </summary>
	public static Color Color_DarkenLight(Color color, float factor)
	{
		return new Color(System.Math.Min(color.r * factor, 1f), System.Math.Min(color.g * factor, 1f), System.Math.Min(color.b * factor, 1f), color.a);
	}
}
