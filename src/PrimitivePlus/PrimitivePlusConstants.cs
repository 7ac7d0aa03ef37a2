/*
 * Holds the asset folder paths for PrimitivePlus materials and meshes.
 */
namespace PrimitivePlus{
  public static class PrimitivePlusConstants{
	public const string PRIMITIVE_PLUS_MATERIALS_PATH = "Assets/PrimitivePlus/Resources/Materials/";
	public const string PRIMITIVE_PLUS_MESHES_PATH = "Assets/PrimitivePlus/Resources/Meshes/";
  }
}
