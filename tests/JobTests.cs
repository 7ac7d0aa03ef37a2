/*
 * Each fact builds a fresh game through GameTest: the scene is loaded bare, taken to the main
 * menu, or put into play. The fact then steps frames with Run or Fly and asserts on the game's
 * statics and NGUI objects. Device state such as culture, reachability, saved prefs, press and
 * mouse movement is set before the frames that read it.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, through the scene that the start builds.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void LoadingBarHandsOverToTheMenuAndStartsTheMusic()
	{
		ToMenu();
		// ToMenu stops on the first frame the main menu window is active, or after 300 frames, so
		// these checks see that frame's state, and the music is checked only 0.3 s later.
		Assert.Equal("100 %", scene.percentage.text);
		Assert.Equal(1, ngui.mainMenu.progresslider.value);
		Assert.False(ngui.windows.progress_Window.activeSelf);
		Assert.Null(GameObject.Find("SmartLoading"));
		Run(0.3f);
		Assert.True(AudioManager._instance.musicSource.isPlaying);
	}

	[Fact]
	public void LanguageComesFromTheDevice()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// The culture is restored before any assert, so a failing check can't leave fr-FR for
		// later tests. The language getter walks fr-FR up to its neutral root fr, whose English
		// name "French" parses to SystemLanguage.French.
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		Load();
		CultureInfo.CurrentUICulture = culture;
		Assert.Equal("French", Localization.language);
		// The getter returns a set language before it looks at the culture, so this override wins.
		Application.systemLanguage = SystemLanguage.Vietnamese;
		Load();
		Assert.Equal("Vietnamese", Localization.language);
	}

	[Fact]
	public void RunSteersUpWhileHeldAndDownWhenReleasedAndSpeedsUp()
	{
		Play();
		Assert.True(GameData.isStarted && ngui.windows.gameplay_Window.activeSelf && !ngui.windows.mainMenu_Window.activeSelf);
		Run(0.4f);
		Input.press = true;
		Run(0.3f);
		float y = player.transform.position.y;
		Assert.True(y > 0 && player.transform.eulerAngles.z > 280);
		Input.press = false;
		Run(0.5f);
		Assert.True(player.transform.position.y < y && player.transform.eulerAngles.z < 260);
		Assert.True(player.transform.position.x > 1 && Player.GlobalSpeedFactor > 0.6f);
	}

	[Fact]
	public void PerfectRingPassScoresAndTheRingShrinksAway()
	{
		Play();
		Ring ring = RingAt(7);
		// Fly steps x from 5 to 8 by 0.1 at height 0, through the first section's ring at x = 7;
		// that pass must add exactly 2 to the score.
		Assert.Equal(2, Fly(5, 8, 0));
		Assert.Equal(1, Player.bonusSequence);
		Assert.True(ring.isTaken && !ring.trackCollider.enabled);
		Assert.Same(ring.transform, player.expandEffect[0].transform.parent);
		Run(2);
		Assert.True(ring.transform.localScale.x < 0.01f);
		Assert.Equal("RingEffects", player.expandEffect[0].transform.parent.name);
	}

	[Fact]
	public void ScorePopupRisesOverTheBall()
	{
		Play();
		Fly(5, 6.5f, 0);
		// With equal ends, Fly runs a single frame holding the ball at 6.5, so this waits up to 30
		// frames for the popup's tween to switch on.
		for (int frame = 0; frame < 30 && !ngui.gameplay.scoreIndicator_tp.enabled; frame++)
			Fly(6.5f, 6.5f, 0);
		Assert.Equal("+2", ngui.gameplay.scoreIndicator.text);
		Vector3 ball = ngui.gameplay.Maincam.WorldToScreenPoint(player.transform.position);
		Vector3 popup = ngui.gameplay.HUDCam.WorldToScreenPoint(ngui.gameplay.scoreIndicator.parent.transform.position);
		// Both points are in screen pixels from different cameras; the popup must sit at the
		// ball's x and 50 px above it, to one decimal place.
		Assert.Equal(ball.x, popup.x, 1);
		Assert.Equal(ball.y + 50, popup.y, 1);
		Assert.True(ngui.gameplay.scoreIndicator_ta.enabled);
	}

	[Fact]
	public void CoinFillsTheWallet()
	{
		GameData.Set_InGameCubeFrequency = 100;
		Play();
		Fly(2, 5, 0);
		Assert.Equal(1, GameData.coinCount);
		Assert.Equal("1", ngui.gameplay.coinLabel.text);
		Assert.Equal(3.6f, GameObject.Find("CoinParticle(Clone)").transform.position.x, 1);
		// A second pass over the same stretch must leave the count at 1.
		Fly(2, 5, 0);
		Assert.Equal(1, GameData.coinCount);
	}

	[Fact]
	public void CrashShakesThenGameOverSavesThePlay()
	{
		Play();
		// One frame at height -3.9 is enough to crash.
		Fly(2, 2, -3.9f);
		Assert.False(GameData.isStarted);
		Assert.False(AudioManager._instance.musicSource.isPlaying);
		Assert.True(ngui._3d.CollisionPartSys.isPlaying);
		Run(0.1f);
		Assert.NotEqual(Quaternion.identity, ngui.gameplay.Maincam.transform.rotation);
		// The play is counted and written between 0.7 s and 0.8 s after the crash; the file check
		// shows PlayerPrefs.Save ran.
		Run(0.6f);
		Assert.Equal(0, GameData.overallPlay_Count);
		Run(0.1f);
		Assert.Equal(1, GameData.overallPlay_Count);
		Assert.Contains("overallPlay_Count=1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		Assert.True(ngui.windows.mainMenu_Window.activeSelf);
		Assert.Equal(Quaternion.identity, ngui.gameplay.Maincam.transform.rotation);
	}

	[Fact]
	public void TrackGoesOnSectionBySection()
	{
		Play();
		// About 800 frames of 0.1 carry the ball to x = 80.
		Fly(0, 80, 0);
		Assert.Equal(4, HoleManager.SectionIndex);
		foreach (GameObject section in HoleManager._instance.Sections)
		{
			float x = section.transform.position.x;
			// Sections behind the camera's wall are hidden; the rest are ready for the ball.
			Assert.Equal(x > 60, section.activeSelf);
			// The section at 96 lies past the ball's 80, so its first ring must still be untaken.
			if (x == 96)
				Assert.False(section.transform.GetComponentsInChildren<Ring>()[0].isTaken);
		}
	}

	[Fact]
	public void CameraFollowsTheBallAndLayersScrollByTheirSpeed()
	{
		Play();
		Fly(0, 10, 0);
		// 120 one-frame Flys at x = 10 give the camera time to settle 1.5 ahead of the ball.
		for (int i = 0; i < 120; i++)
			Fly(10, 10, 0);
		Assert.Equal(player.transform.position.x + 1.5f, ngui.gameplay.Maincam.transform.position.x, 1);
		float near = ngui._3d.Par_set1.transform.localPosition.x, far = ngui._3d.set2.transform.localPosition.x;
		// The near layer is expected at -3 × 0.2 × 10 = -6, rounded to whole units, and the far
		// layer at four times that, about -24.
		Assert.Equal(-3 * 0.2f * 10, near, 0);
		Assert.Equal(4 * near, far, 1);
	}

	[Fact]
	public void WallColourTurnsToTheNextAfterGameOver()
	{
		Play();
		HoleManager holes = HoleManager._instance;
		Assert.Equal(GameData.CloudColors[0], holes.UppearWallMaterial.color);
		Fly(2, 2, -3.9f);
		// At 1.8 s after the crash the bottom wall hasn't reached the next colour; by 3.0 s the
		// enemy material has.
		Run(1.8f);
		Assert.NotEqual(GameData.CloudColors[1], holes.BottomWallMaterial.color);
		Run(1.2f);
		Assert.Equal(GameData.CloudColors[1], holes.EnemyMaterial.color);
		Assert.Equal(Color.white, holes.UppearInnerMaterial.color);
	}

	[Fact]
	public void CoinsBuyARandomCharacter()
	{
		ToMenu();
		GameData.coinCount = 100;
		Run(1.1f);
		Assert.True(ngui.mainMenu.earnButton.activeSelf);
		// The unlock spends all 100 coins, which hides the earn button within the next second once
		// the fade has cleared.
		scene.climax.MakeClimax();
		Run(0.2f);
		Assert.True(ngui.fadeWidget.alpha > 0.5f);
		int selected = Characters_cls.ScurrentSelected;
		Assert.True(selected > 0 && Characters_cls.char_unlocked[selected] && ngui._3d.Cubes[selected].activeSelf);
		Assert.Equal(0, GameData.coinCount);
		Run(1);
		Assert.False(ngui.mainMenu.earnButton.activeSelf);
		Assert.Equal(0, ngui.fadeWidget.alpha);
		Assert.Equal(1, PlayerPrefs.GetInt("char_unlocked" + selected, 0));
	}

	[Fact]
	public void RewardedVideoIsFetchedWhileOnline()
	{
		// Forced online, so the fetch doesn't hang on the test machine's network state.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		ToMenu();
		Run(2.5f);
		Assert.Equal(1, HZIncentivizedAd.fetchCount);
	}

	[Fact]
	public void CrossPromoPausesAndResumesAfterEnoughPlays()
	{
		// Written into the fresh temp folder from GameTest before Load reads it.
		PlayerPrefs.SetInt("overallPlay_Count", 4);
		Load();
		Time.timeScale = 0.5f;
		// Run counts host steps, not scaled time, so this is 0.4 s of steps even at half speed.
		Run(0.4f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ScreenshotWritesTheScreenToAFile()
	{
		Load();
		ScreenShot.isRead = true;
		Engine.Frame();
		Assert.False(ScreenShot.isRead);
		byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "1920Screenshot2.png"));
		// These are the first four bytes of the PNG signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[0..4]);
		Assert.Equal(png, ScreenShot.imageBytes);
	}

	[Fact]
	public void GradientPaintsTheCharacterMesh()
	{
		Load();
		GameObject cube = ngui._3d.Cubes[0];
		cube.SetActive(true);
		GradientVerts gradient = cube.GetComponent<GradientVerts>();
		gradient.top.downRight = Color.black;
		gradient.DoApply();
		Color[] colors = cube.GetComponent<MeshFilter>().mesh.colors;
		Assert.Equal(24, colors.Length);
		// Only vertex 4 takes the changed top.downRight colour; vertices 0 and 23 stay white.
		Assert.Equal(Color.black, colors[4]);
		Assert.Equal(Color.white, colors[23]);
		Assert.Equal(Color.white, colors[0]);
		Run(0.1f);
		Assert.Equal(new Color[] { Color.white, Color.white, Color.white, Color.white }, ngui._3d.set1.GetComponent<MeshFilter>().mesh.colors);
		// The cast turns the 0–255 bytes into 0–1 floats so that Color is compared with Color.
		Assert.Equal((Color)new Color32(246, 72, 147, 255), vertUpdate.shapeColors[1]);
	}

	[Fact]
	public void DecorationsMoveEachFrame()
	{
		ToMenu();
		// Nothing here clears the delta, so it stays at 10 for every frame of the run.
		Input.mouseDelta = new Vector2(10, 0);
		Run(1);
		Transform cloud = GameObject.Find("MenuCloud").transform;
		Assert.InRange(cloud.localPosition.y, 9.3f, 9.6f);
		Assert.InRange(GameObject.Find("CharacterPreview").transform.eulerAngles.y, 49, 52);
		Transform cube = ngui._3d.Cubes[0].transform;
		cube.gameObject.SetActive(true);
		Run(0.5f);
		Assert.InRange(cube.localRotation.eulerAngles.x, 29, 32);
		Transform render = RingAt(7).Render;
		// The range only requires that the ring's render has turned away from zero.
		Assert.InRange(render.localRotation.eulerAngles.z, 0.1f, 359.9f);
	}
}
