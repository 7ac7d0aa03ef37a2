using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Holds the scene's 3D parts, gameplay labels, windows and main menu, and updates what they show.
/// </summary>
public class NGUI_Manager : MonoBehaviour {

	public static NGUI_Manager _instance;

	[Serializable]
	public class ThreeD
	{
		public BG_Shapes Par_set1;
		public BG_Shapes Par_set2;
		public BG_Shapes set1;
		public BG_Shapes set2;
		public GameObject[] Cubes;
		public ParticleSystem trailParticleSys;
		public ParticleSystem BGFastParticleSystem;
		public ParticleSystem CollisionPartSys;
		public GameObject coinParticle;
		public TrailRenderer playerTrail;
		public Material[] RingMaterial;
	}

	[Serializable]
	public class Gameplay
	{
		public UILabel scoreIndicator;
		public Camera Maincam;
		public Camera HUDCam;
		public TweenPosition scoreIndicator_tp;
		public TweenAlpha scoreIndicator_ta;
		public UIWidget _2xScore;
		public UILabel scoreLabel;
		public UILabel coinLabel;
	}

	[Serializable]
	public class Windows
	{
		public GameObject progress_Window;
		public GameObject mainMenu_Window;
		public GameObject gameplay_Window;
	}

	[Serializable]
	public class MainMenu
	{
		public UISlider progresslider;
		public GameObject earnButton;
	}

	public ThreeD _3d = new ThreeD();
	public Gameplay gameplay = new Gameplay();
	public Windows windows = new Windows();
	public MainMenu mainMenu = new MainMenu();
	/// <summary>
	/// Full-screen widget that DoCameraFade shows in a colour.
	/// </summary>
	public UIWidget fadeWidget;

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// The fade widget's alpha rises to 1 over fadeIn, holds for hold, then falls to 0 over fadeOut.
	/// </summary>
	public void DoCameraFade(float fadeIn, Color color, float hold, float fadeOut)
	{
		StopAllCoroutines();
		StartCoroutine(CameraFade(fadeIn, color, hold, fadeOut));
	}

	IEnumerator CameraFade(float fadeIn, Color color, float hold, float fadeOut)
	{
		color.a = 0;
		fadeWidget.color = color;
		for (float t = 0; t < fadeIn; t += Time.deltaTime) {
			fadeWidget.alpha = t / fadeIn;
			yield return null;
		}
		fadeWidget.alpha = 1;
		yield return new WaitForSeconds(hold);
		for (float t = 0; t < fadeOut; t += Time.deltaTime) {
			fadeWidget.alpha = 1 - t / fadeOut;
			yield return null;
		}
		fadeWidget.alpha = 0;
	}

	public void CoinUpdate()
	{
		gameplay.coinLabel.text = GameData.coinCount.ToString();
	}

	public void ScoreUpdate(int score)
	{
		gameplay.scoreLabel.text = score.ToString();
		NGUITools.SetActiveSelf(gameplay._2xScore.gameObject, Player.multiplierScore > 0);
	}

	public void initialMenuITween()
	{
		NGUITools.SetActiveSelf(windows.mainMenu_Window, true);
	}

	public void CrossPromoPause()
	{
		Time.timeScale = 0;
	}

	public void CrossPromoUnPause()
	{
		Time.timeScale = 1;
	}
}
