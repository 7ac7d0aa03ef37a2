/*
 * xUnit facts that drive the game through the GameTest helpers and check the rules by the static
 * state left behind: streak scoring, ring passes, game-over counting, section shuffling, coin
 * frequency, layer wrapping, language mapping, promo timing, purchases, screenshots and mesh
 * colours. Most facts start from Play, Load or ToMenu, then advance time with Run or single
 * Engine.Frame calls before asserting. Steps inside a fact build on each other, so reordering them
 * changes what later asserts see.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void StreakMultipliesPointsUpToItsCap()
	{
		Play();
		// The first three passes each return 2 and the next two return 4, so the value doubles
		// once the streak builds and stays at 4 on the fifth pass.
		Assert.Equal(new[] { 2, 2, 2, 4, 4 }, new[] { Fly(5, 8, 0), Fly(8, 14, 0), Fly(14, 20, 0), Fly(20, 32, 0), Fly(32, 38, 0) });
		// After five clean passes the streak counter sits at the target value rather than past it,
		// and both bonus visuals are shown.
		Assert.Equal(GameData.targetBonusSequence, Player.bonusSequence);
		Assert.True(player.bonusParticle.activeSelf && ngui.gameplay._2xScore.gameObject.activeSelf);
	}

	[Fact]
	public void BodyTouchMissAndCrashBreakTheStreak()
	{
		Play();
		Fly(5, 8, 0);
		// A third argument of 1 still returns 1 point, but the streak counter drops to 0.
		Assert.Equal(1, Fly(8, 14, 1));
		Assert.Equal(0, Player.bonusSequence);
		Fly(14, 20, 0);
		// An offset of 3 returns 0 points and leaves the counter at 0, which also hides the bonus
		// particle.
		Assert.Equal(0, Fly(20, 32, 3));
		Assert.Equal(0, Player.bonusSequence);
		Assert.False(player.bonusParticle.activeSelf);
		Fly(32, 38, 0);
		// Equal start and end with a -3.9 offset, followed by a second of Run, is the crash case;
		// StartGame must then begin with the counter at 0.
		Fly(38, 38, -3.9f);
		Run(1);
		GameLogic._instance.StartGame();
		Assert.Equal(0, Player.bonusSequence);
	}

	[Fact]
	public void PerfectPassNeedsASmallOffsetAndARingScoresOnce()
	{
		Play();
		// An offset of 0.25 scores 1 rather than 2 and does not grow the streak.
		Assert.Equal(1, Fly(5, 8, 0.25f));
		Assert.Equal(0, Player.bonusSequence);
		// Flying the same 5-to-8 span again returns 0, so a ring that has already scored gives
		// nothing more.
		Assert.Equal(0, Fly(5, 8, 0));
	}

	[Fact]
	public void SeveralPlatformHitsGiveOneGameOver()
	{
		Play();
		Fly(2, 2, -3.9f);
		Run(0.5f);
		// isStarted is forced back to true so that the second hit at 3.9 is not ignored; even so,
		// the play count must end at 1.
		GameData.isStarted = true;
		Fly(2, 2, 3.9f);
		Run(1.5f);
		Assert.Equal(1, GameData.overallPlay_Count);
	}

	[Fact]
	public void SectionOrderIsAShuffleThatKeepsItsFrontWhenRenewed()
	{
		Play();
		HoleManager holes = HoleManager._instance;
		List<int> before = new List<int>(HoleManager.randomList);
		// Three GenerateSection calls leave the offset at 0 and the stored order unchanged.
		for (int i = 0; i < 3; i++)
			holes.GenerateSection();
		Assert.Equal(0, HoleManager.SectionOffSet);
		Assert.Equal(before, HoleManager.randomList);
		Run(0.1f);
		// After a short run, the section first in the order sits at x 72.
		Assert.Equal(72, holes.Sections[before[0]].transform.position.x);

		// Sorting the result must give 0 to 5, so the result is a permutation of six indices.
		List<int> order = holes.GenerateRandom(5, 6);
		Assert.Equal(Enumerable.Range(0, 6), order.OrderBy(i => i));
		// GenerateRandom_Without also writes its result into HoleManager.randomList.
		order = holes.GenerateRandom_Without(5, 6).ToList();
		Assert.Equal(order, HoleManager.randomList);
		Assert.Equal(Enumerable.Range(0, 6), order.OrderBy(i => i));
	}

	[Fact]
	public void PlayerSideWallTriggerMakesOneSectionAWall()
	{
		Play();
		GameObject trigger = new GameObject("PlayerSectionWall");
		trigger.AddComponent<PlayerSectionWall>();
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		GameObject wall = new GameObject("Wall") { tag = "SectionWall" };
		wall.AddComponent<BoxCollider>();
		// One frame lets the trigger meet the tagged wall; SectionIndex becomes 1 and the wall is
		// deactivated.
		Engine.Frame();
		Assert.Equal(1, HoleManager.SectionIndex);
		Assert.False(wall.activeSelf);
	}

	[Fact]
	public void CoinsShowByTheirFrequency()
	{
		Play();
		SectionBonus coins = HoleManager._instance.sectionParent[HoleManager.randomList[0]].sb;
		// A frequency of 0 leaves no coin colliders, and 100 leaves all four.
		GameData.Set_InGameCubeFrequency = 0;
		coins.ResetAll();
		Assert.Empty(coins.GetComponentsInChildren<BoxCollider>());
		GameData.Set_InGameCubeFrequency = 100;
		coins.ResetAll();
		Assert.Equal(4, coins.GetComponentsInChildren<BoxCollider>().Length);
	}

	[Fact]
	public void LayerWrapsOnlyPastItsEnd()
	{
		Load();
		Transform layer = NGUI_Manager._instance._3d.set1.transform;
		// At exactly -496 the layer stays put; at -496.5 it wraps to +496.
		layer.localPosition = new Vector3(-496, 0, 40);
		Run(0.1f);
		Assert.Equal(-496, layer.localPosition.x);
		layer.localPosition = new Vector3(-496.5f, 0, 40);
		Engine.Frame();
		Assert.Equal(496, layer.localPosition.x);
	}

	[Fact]
	public void DeviceLanguagesMapToTextLanguages()
	{
		// Chinese maps to ChineseSimplified, and an unknown device language falls back to English.
		Application.systemLanguage = SystemLanguage.Chinese;
		new GameObject("Chinese").AddComponent<CustomLocalization>();
		Assert.Equal("ChineseSimplified", Localization.language);
		Application.systemLanguage = SystemLanguage.Unknown;
		new GameObject("Other").AddComponent<CustomLocalization>();
		Assert.Equal("English", Localization.language);
	}

	[Fact]
	public void CrossPromoSkipsPremiumAndWaitsPastTheThreshold()
	{
		PlayerPrefs.SetInt("overallPlay_Count", 4);
		GameData.Ach_Premium = 1;
		Load();
		// With the premium flag set, the timeScale of 0.5 is untouched after 0.4 s.
		Time.timeScale = 0.5f;
		Run(0.4f);
		Assert.Equal(0.5f, Time.timeScale);
		GameData.Ach_Premium = 0;
		// A play count equal to the threshold is not yet past it, so even a direct
		// ShowKetchappPromo call leaves timeScale alone.
		GameData.overallPlay_Count = GameData.Set_InHouseGameOverCount;
		GameObject.Find("iOSBridge").GetComponent<iOSBridge>().ShowKetchappPromo();
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void CharacterIsNotBoughtDuringARunOrAnotherPurchase()
	{
		Play();
		GameData.coinCount = 100;
		// MakeClimax is refused during a run, and it is also refused while ts is enabled; coins
		// stay at 100 and only one character remains unlocked.
		scene.climax.MakeClimax();
		GameData.isStarted = false;
		scene.climax.ts.enabled = true;
		scene.climax.MakeClimax();
		Assert.Equal(100, GameData.coinCount);
		Assert.Equal(1, Characters_cls.char_unlocked.Count(unlocked => unlocked));
	}

	[Fact]
	public void EarnButtonNeedsTheMenuThePriceAndALockedCharacter()
	{
		ToMenu();
		GameObject button = ngui.mainMenu.earnButton;
		// Exactly the price of character 2 shows the button. One coin less, a running game, or
		// every character already unlocked hides it.
		GameData.coinCount = Characters_cls.char_price[2];
		GameLogic._instance.RefreshCharacterEarnButton();
		Assert.True(button.activeSelf);
		GameData.coinCount--;
		GameLogic._instance.RefreshCharacterEarnButton();
		Assert.False(button.activeSelf);
		GameData.coinCount++;
		GameData.isStarted = true;
		GameLogic._instance.RefreshCharacterEarnButton();
		Assert.False(button.activeSelf);
		GameData.isStarted = false;
		for (int i = 0; i < Characters_cls.char_unlocked.Length; i++)
			Characters_cls.char_unlocked[i] = true;
		GameLogic._instance.RefreshCharacterEarnButton();
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void ScreenshotsTakeTheFirstRaisedFlagAndCropByScreenHeight()
	{
		Load();
		int scores = 0, characters = 0, customs = 0;
		ScreenShot.scoreReadcomplete = () => scores++;
		ScreenShot.customcharacterreadComplete = () => characters++;
		ScreenShot.customreadComplete = () => customs++;
		// With both flags raised, only the score path runs: one callback, a 1082 by 1082 texture,
		// Screenshot1.png saved, and isRead still true.
		ScreenShot.iScoreRead = ScreenShot.isRead = true;
		Engine.Frame();
		Assert.True(ScreenShot.isRead);
		Assert.Equal((1, 1082, 1082), (scores, ScreenShot.customCharacterTexture2d.width, ScreenShot.customCharacterTexture2d.height));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Screenshot1.png")));
		// The character capture finishes over the next two frames at 1080 by 1152, and the custom
		// callback fires one frame later.
		ScreenShot.isCustomCharacterRead = ScreenShot.isCustomRead = true;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal((1, 0), (characters, customs));
		Assert.Equal((1080, 1152), (ScreenShot.customCharacterTexture2d.width, ScreenShot.customCharacterTexture2d.height));
		Engine.Frame();
		Assert.Equal(1, customs);

		// A screen height of 1000 changes the cropped heights to 564 and 600.
		Screen.height = 1000;
		ScreenShot.iScoreRead = true;
		Engine.Frame();
		Assert.Equal(564, ScreenShot.customCharacterTexture2d.height);
		ScreenShot.isCustomCharacterRead = true;
		Engine.Frame();
		Assert.Equal(600, ScreenShot.customCharacterTexture2d.height);
	}

	[Fact]
	public void EditorSweepShowsEachCharacterAndSavesTheWantedOnes()
	{
		Load();
		// The sweep runs even with timeScale at 0 and restores it to 1. It ends with cube 5 shown
		// and cube 4 hidden, saving only shots 3 and 4 with the 1920 prefix.
		ScreenShot.isReadUnityEditor = true;
		Time.timeScale = 0;
		Run(0.2f);
		Assert.False(ScreenShot.isReadUnityEditor);
		Assert.Equal(1, Time.timeScale);
		Assert.True(ngui._3d.Cubes[5].activeSelf && !ngui._3d.Cubes[4].activeSelf);
		string[] files = Directory.GetFiles(Application.persistentDataPath, "*.png").Select(Path.GetFileName).OrderBy(f => f).ToArray();
		Assert.Equal(new[] { "1920Screenshot3.png", "1920Screenshot4.png" }, files);
	}

	[Fact]
	public void GradientCornersLandOnTheirVertices()
	{
		Load();
		GameObject cube = ngui._3d.Cubes[0];
		cube.SetActive(true);
		GradientVerts g = cube.GetComponent<GradientVerts>();
		// Each corner gets the colour C of the vertex index it should land on, so after DoApply,
		// colors[i] must equal C(i) for all 24 vertices.
		g.top.downRight = C(4); g.top.downLeft = C(5); g.front.downRight = C(6); g.front.downLeft = C(7);
		g.top.uppearRight = C(8); g.top.uppearLeft = C(9); g.front.uppearRight = C(10); g.front.uppearLeft = C(11);
		g.bottom.uppearRight = C(12); g.bottom.downLeft = C(13); g.bottom.uppearLeft = C(14); g.bottom.downRight = C(15);
		g.left.downLeft = C(16); g.left.uppearRight = C(17); g.left.downRight = C(18); g.left.uppearLeft = C(19);
		g.right.downLeft = C(20); g.right.uppearRight = C(21); g.right.downRight = C(22); g.right.uppearLeft = C(23);
		g.back.downRight = C(0); g.back.downLeft = C(1); g.back.uppearRight = C(2); g.back.uppearLeft = C(3);
		g.DoApply();
		Color[] colors = cube.GetComponent<MeshFilter>().mesh.colors;
		for (int i = 0; i < 24; i++)
			Assert.Equal(C(i), colors[i]);
	}

	/// <summary>
	/// Dividing by 32 keeps the 24 indices distinct and within 0 to 1; for example, C(16) has red
	/// 0.5.
	/// </summary>
	static Color C(int i) { return new Color(i / 32f, 0, 0, 1); }

	[Fact]
	public void RewardedVideoIsNotFetchedOffline()
	{
		// With no reachability, 2.5 s in the menu must not fetch a rewarded video.
		Application.internetReachability = NetworkReachability.NotReachable;
		ToMenu();
		Run(2.5f);
		Assert.Equal(0, HZIncentivizedAd.fetchCount);
	}
}
