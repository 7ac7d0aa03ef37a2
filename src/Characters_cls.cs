/// <summary>
/// Character prices and which characters are unlocked. char_price[2] is the price of a random
/// unlock.
/// </summary>
public static class Characters_cls {

	public static int[] char_price = { 0, 50, 100 };
	public static int ScurrentSelected;
	public static bool[] char_unlocked = { true };
}
