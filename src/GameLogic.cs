using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Starts and ends runs, and unlocks characters.
/// </summary>
public class GameLogic : MonoBehaviour {

	public static GameLogic _instance;

	public Player player;

	void Awake()
	{
		_instance = this;
		GameData.Read_Achievement_Data();
	}

	/// <summary>
	/// The tap on play.
	/// </summary>
	public void StartGame()
	{
		GameData.currentScore = 0;
		NGUI_Manager._instance.ScoreUpdate(GameData.currentScore);
		GameData.isStarted = true;
		Player.isEngineStrted = false;
		player.ResetPlayer();
		HoleManager._instance.ResetSetup();
		NGUITools.SetActiveSelf(NGUI_Manager._instance.windows.mainMenu_Window, false);
		NGUITools.SetActiveSelf(NGUI_Manager._instance.windows.gameplay_Window, true);
		AudioManager._instance.DealyStart();
	}

	public void GameOver()
	{
		GameData.overallPlay_Count++;
		GameData.Write_Achievement_Data();
		// The next run has the next wall colour.
		HoleManager._instance.RandomizeWallMaterial();
		NGUITools.SetActiveSelf(NGUI_Manager._instance.windows.gameplay_Window, false);
		NGUI_Manager._instance.initialMenuITween();
	}

	public void GiveUnlockRandom()
	{
		List<int> locked = new List<int>();
		for (int i = 0; i < Characters_cls.char_unlocked.Length; i++)
			if (!Characters_cls.char_unlocked[i])
				locked.Add(i);
		if (locked.Count == 0)
			return;

		int target = locked[Random.Range(0, locked.Count)];
		Characters_cls.char_unlocked[target] = true;
		Characters_cls.ScurrentSelected = target;
		for (int i = 0; i < NGUI_Manager._instance._3d.Cubes.Length; i++)
			NGUI_Manager._instance._3d.Cubes[i].SetActive(i == target);
		GameData.Write_Achievement_Data();
	}

	/// <summary>
	/// The earn button shows only in the menu, when the coins pay for a random unlock and a
	/// character is still locked.
	/// </summary>
	public void RefreshCharacterEarnButton()
	{
		bool isLocked = System.Array.IndexOf(Characters_cls.char_unlocked, false) >= 0;
		NGUITools.SetActiveSelf(NGUI_Manager._instance.mainMenu.earnButton, !GameData.isStarted && GameData.coinCount >= Characters_cls.char_price[2] && isLocked);
	}
}
