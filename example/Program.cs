using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start, doing the host's part: loads the scene, runs frames until the loading bar hands over
/// to the menu, and taps play. Once the ball moves, it holds and releases the press for the seconds
/// given in turn, then stays released until the run ends, and prints what came of it.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		float[] pattern = args.Length > 0
			? Array.ConvertAll(args, arg => float.Parse(arg, CultureInfo.InvariantCulture))
			: Enumerable.Repeat(0.3f, 24).ToArray();
		Scene scene = Scene.Load();
		while (!NGUI_Manager._instance.windows.mainMenu_Window.activeSelf)
		{
			Engine.Frame();
			if (scene.percentage.text.EndsWith("0 %"))
				Console.WriteLine("Loading " + scene.percentage.text);
		}

		Console.WriteLine("Play " + (GameData.overallPlay_Count + 1));
		GameLogic._instance.StartGame();
		int plays = GameData.overallPlay_Count, score = 0, rings = 0, sections = 0;
		int next = -1;
		float nextTime = Time.time + 0.4f;
		for (int frame = 0; frame < 60 * 120 && GameData.overallPlay_Count == plays; frame++)
		{
			if (next < pattern.Length && Time.time >= nextTime)
			{
				next++;
				Input.press = next < pattern.Length && next % 2 == 0;
				if (next < pattern.Length)
					nextTime += pattern[next];
			}
			bool wasStarted = GameData.isStarted;
			Engine.Frame();
			if (GameData.currentScore != score)
			{
				rings++;
				Console.WriteLine("Ring passed: +" + (GameData.currentScore - score) + ", score " + GameData.currentScore);
				score = GameData.currentScore;
			}
			if (HoleManager.SectionIndex != sections)
			{
				sections = HoleManager.SectionIndex;
				Console.WriteLine("Section " + sections + " made at x = " + sections * 24);
			}
			if (wasStarted && !GameData.isStarted)
				Console.WriteLine("Crash at " + scene.player.transform.position);
		}
		if (GameData.overallPlay_Count != plays)
			Console.WriteLine("Game over");
		Console.WriteLine("Score " + GameData.currentScore + ", coins " + GameData.coinCount + ", rings passed " + rings
			+ ", sections made " + sections + ", plays " + GameData.overallPlay_Count + ", language " + Localization.language);
	}
}
