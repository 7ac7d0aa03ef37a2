/*
 * Spends coins on a random unlock when no game is running. It resets the scale, fades the camera
 * white, deducts the price and saves it, refreshes the coin display, then grants the unlock.
 */
using UnityEngine;

public class Climax : MonoBehaviour {




	private Transform localTransform;
	public static bool doClimax = false;
	public bool isClimax = false;
	
	public TweenScale ts;
	private float timer;
	void Start () {
	
		localTransform = transform;
	}

	public void MakeClimax()
	{
		if(GameData.isStarted)
			return;

		// The call is ignored while the scale tween is enabled, and DealySend turns the tween off
		// after granting the unlock.
		if(ts.enabled)
			return;

		localTransform.localScale = Vector3.one;
		timer = 0;

		NGUI_Manager._instance.DoCameraFade (0.28f, Color.white, 0.0f, 0.75f);

			GameData.coinCount -= Characters_cls.char_price[2];
			GameData.Write_Achievement_Data();
			NGUI_Manager._instance.CoinUpdate();
			DealySend ();

	}



	void DealySend()
	{
		localTransform.localScale = Vector3.one;
		GameLogic._instance.GiveUnlockRandom();
		ts.enabled  = false;
	
	}
}
