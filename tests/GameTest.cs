using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets the engine and the game's statics back, with progress kept in a new folder, and drives the
/// scene that the start builds.
/// </summary>
public abstract class GameTest
{
	protected Scene scene;

	/// <summary>The game's statics as they were before any test ran.</summary>
	static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		foreach (Type type in typeof(Player).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					initial[field] = field.GetValue(null);
	}

	protected GameTest()
	{
		Engine.Reset();
		foreach (var pair in initial)
			pair.Key.SetValue(null, pair.Value is Array ? ((Array)pair.Value).Clone() : pair.Value);
		HZIncentivizedAd.fetchCount = 0;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	protected Player player { get { return scene.player; } }
	protected NGUI_Manager ngui { get { return NGUI_Manager._instance; } }

	protected void Load() { scene = Scene.Load(); }

	protected void ToMenu()
	{
		Load();
		for (int frame = 0; frame < 300 && !ngui.windows.mainMenu_Window.activeSelf; frame++)
			Engine.Frame();
	}

	/// <summary>Loads the scene, waits for the menu and taps play.</summary>
	protected void Play()
	{
		ToMenu();
		GameLogic._instance.StartGame();
	}

	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.step)
			Engine.Frame();
	}

	/// <summary>Carries the ball from fromX to toX at height y, 0.1 a frame, holding its own flight back.</summary>
	protected int Fly(float fromX, float toX, float y)
	{
		int score = GameData.currentScore;
		for (float x = fromX; x <= toX; x += 0.1f)
		{
			Player.levelTimer = 0;
			player.transform.position = new Vector3(x, y, 0);
			Engine.Frame();
		}
		return GameData.currentScore - score;
	}

	/// <summary>The ring of the first section at x = 7, 13 or 19.</summary>
	protected static Ring RingAt(float x)
	{
		foreach (GameObject section in HoleManager._instance.Sections)
			foreach (Ring ring in section.transform.GetComponentsInChildren<Ring>())
				if (Mathf.Abs(ring.transform.position.x - x) < 0.01f)
					return ring;
		return null;
	}
}
