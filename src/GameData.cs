using UnityEngine;

/// <summary>
/// Progress and settings shared by the game. Settings are stored as percentages.
/// </summary>
public static class GameData {

	public static bool isStarted;
	public static int coinCount;
	public static int currentScore;
	public static int overallPlay_Count;
	public static int Ach_Premium;

	public static int Set_GlobalSpeed = 120;
	public static int Set_Speed1 = 700;
	public static int Set_Speed2 = 20;
	public static int Set_InGameCubeFrequency = 30;
	public static int Set_InHouseGameOverCount = 3;

	public static int targetBonusSequence = 4;

	public static Color[] CloudColors = { new Color32(65, 148, 255, 255), new Color32(246, 72, 147, 255), new Color32(160, 95, 255, 255), new Color32(83, 226, 104, 255) };
	public static Color[] RingColors = { new Color32(65, 148, 255, 255), new Color32(246, 72, 147, 255), new Color32(160, 95, 255, 255), new Color32(83, 226, 104, 255) };

	public static bool isOptimize_RingExpandEffect;
	public static bool isOptimize_BonusScoreEffect;
	public static bool isOptimize_RingTweneScale;

	public static void Write_Achievement_Data()
	{
		PlayerPrefs.SetInt("coinCount", coinCount);
		PlayerPrefs.SetInt("overallPlay_Count", overallPlay_Count);
		PlayerPrefs.SetInt("ScurrentSelected", Characters_cls.ScurrentSelected);
		for (int i = 0; i < Characters_cls.char_unlocked.Length; i++)
			PlayerPrefs.SetInt("char_unlocked" + i, Characters_cls.char_unlocked[i] ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void Read_Achievement_Data()
	{
		coinCount = PlayerPrefs.GetInt("coinCount", 0);
		overallPlay_Count = PlayerPrefs.GetInt("overallPlay_Count", 0);
		Characters_cls.ScurrentSelected = PlayerPrefs.GetInt("ScurrentSelected", 0);
		// One entry a character cube; the first character is unlocked from the start.
		Characters_cls.char_unlocked = new bool[NGUI_Manager._instance._3d.Cubes.Length];
		for (int i = 0; i < Characters_cls.char_unlocked.Length; i++)
			Characters_cls.char_unlocked[i] = PlayerPrefs.GetInt("char_unlocked" + i, i == 0 ? 1 : 0) == 1;
	}
}
