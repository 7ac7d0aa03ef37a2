/*
 * Captures the rendered frame from OnPostRender, which runs after the camera draws, so ReadPixels
 * sees the finished image. A caller sets one static flag, and the next post-render handles it,
 * checking the modes in a fixed order: the editor batch of character shots, the score image, a
 * full-screen save, a character crop, then a plain callback. Each one-shot flag is cleared once
 * used, and the matching static delegate is called if one is set; the textures and bytes stay in
 * static fields for those listeners.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour
{

	public static bool isRead = false;
	public static byte[] imageBytes;

	public static Texture2D customTexture2d;
	public static Texture2D customCharacterTexture2d;

	public static bool isCustomRead = false;
	public static bool isReadUnityEditor = false;

	public static bool iScoreRead = false;

	public static bool isCustomCharacterRead = false;

	public delegate void _CustomReadcomplete();
	public static _CustomReadcomplete customreadComplete;

	public delegate void _CustomCharacterReadcomplete();
	public static _CustomCharacterReadcomplete customcharacterreadComplete;

	public delegate void _ScoreReadcomplete();
	public static _ScoreReadcomplete scoreReadcomplete;

	public static int screenshotNumber = 1;
	public static int charNumber = 0;
	/// <summary>
	/// Character indices for which the editor batch saves a screenshot.
	/// </summary>
	public static int[] desireArray ={ 0, 1, 11, 24, 25, 29, 28 };
	/// <summary>
	/// Reads the editor Game view size through reflection on a non-public UnityEditor method, so it
	/// resolves only when the editor assembly is loaded.
	/// </summary>
	public static Vector2 GetMainGameViewSize ()
	{
		System.Type T = System.Type.GetType ("UnityEditor.GameView,UnityEditor");
		System.Reflection.MethodInfo GetSizeOfMainGameView = T.GetMethod ("GetSizeOfMainGameView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		System.Object Res = GetSizeOfMainGameView.Invoke (null, null);
		return (Vector2)Res;
	}

	void OnPostRender ()
	{
		
		// Editor batch: each frame shows the next character cube. The frame just rendered still
		// shows the cube enabled on the previous call, which is why the check uses charNumber - 1.
		// Once every cube has been shown, the batch ends and timeScale goes back to 1.
		if (ScreenShot.isReadUnityEditor) {

			for (int j = 0; j < NGUI_Manager._instance._3d.Cubes.Length; j++) {
				NGUI_Manager._instance._3d.Cubes [j].SetActive (false);
			}

			NGUI_Manager._instance._3d.Cubes [ScreenShot.charNumber].SetActive (true);

			screenshotNumber++;
			bool isDesired = false;
			for(int j = 0;j<desireArray.Length;j++){
				if (desireArray [j] == charNumber - 1) {
					isDesired = true;
				}
			}

			if (isDesired) {
				UnityEngine.Application.CaptureScreenshot (System.IO.Path.Combine (UnityEngine.Application.persistentDataPath, Screen.height.ToString () + "Screenshot" + screenshotNumber.ToString () + ".png"));
				string strFilePath_ = System.IO.Path.Combine (UnityEngine.Application.persistentDataPath, Screen.height.ToString () + "Screenshot" + screenshotNumber.ToString () + ".png");
				UnityEngine.Debug.Log (strFilePath_);
			}
			charNumber++;

			if (charNumber >= NGUI_Manager._instance._3d.Cubes.Length) {
				ScreenShot.isReadUnityEditor = false;
				Time.timeScale = 1.0f;
			}

		} else if (ScreenShot.iScoreRead) {

			int myheight = Screen.height;
			int mywidth = Screen.width;
			float aspect = (float)myheight / mywidth;
			Debug.Log ("aspect is " + aspect);
			// Square crop from the bottom-left corner, with a side of 56.4% of the screen height
			// (a 1920 px screen gives 1082).
			int texturesize = (int)(Screen.height * 0.564f);
			int texW = texturesize;
			int texH = texturesize;
			int texX = 0;
			int texY = 0;
			// The previous texture is destroyed before the static field is replaced.
			Destroy (customCharacterTexture2d);
			customCharacterTexture2d = new Texture2D (texW, texH, TextureFormat.RGB24, false);
			customCharacterTexture2d.ReadPixels (new Rect (texX, texY, texW, texH), 0, 0);
			customCharacterTexture2d.Apply ();
			iScoreRead = false;
			imageBytes = customCharacterTexture2d.EncodeToPNG ();

			// Unlike the other saves, this name has no height prefix, and screenshotNumber is not
			// advanced here, so repeated score captures write the same file.
			string strFilePath_ = System.IO.Path.Combine (UnityEngine.Application.persistentDataPath, "Screenshot" + screenshotNumber.ToString () + ".png");
			UnityEngine.Debug.Log (strFilePath_);

			// writing to a file in C#
			System.IO.File.WriteAllBytes (strFilePath_, imageBytes);

			if (ScreenShot.scoreReadcomplete != null) {
				ScreenShot.scoreReadcomplete ();
			}
		} else if (ScreenShot.isRead) {
			
			// Full-frame capture saved as <height>Screenshot<n>.png; the texture is destroyed once
			// it has been written.
			screenshotNumber++;
			Texture2D tex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
			tex.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
			tex.Apply ();
			imageBytes = tex.EncodeToPNG ();

			string strFilePath_ = System.IO.Path.Combine (UnityEngine.Application.persistentDataPath, Screen.height.ToString () + "Screenshot" + screenshotNumber.ToString () + ".png");
			UnityEngine.Debug.Log (strFilePath_);

			// writing to a file in C#
			System.IO.File.WriteAllBytes (strFilePath_, imageBytes);
			Destroy (tex);

			isRead = false;
		} else if (ScreenShot.isCustomCharacterRead) {

			// Full-width band 60% of the screen height; x is always 0. At 1920 px high, texH is
			// 1152 and texY is 422, so rows 422–1573 are read. The texture stays in
			// customCharacterTexture2d for the callback, and no file is written.
			int texW = Screen.width;
			int texH = (int)(Screen.height * 0.6);
			int texX = Screen.width / 2 - texW / 2;
			int texY = (int)(Screen.height - texH - texH*0.3f );

			Destroy (customCharacterTexture2d);
			customCharacterTexture2d = new Texture2D (texW, texH, TextureFormat.RGB24, false);
			customCharacterTexture2d.ReadPixels (new Rect (texX, texY, texW, texH), 0, 0);
			customCharacterTexture2d.Apply ();
			ScreenShot.isCustomCharacterRead = false;

			if (ScreenShot.customcharacterreadComplete != null) {
				ScreenShot.customcharacterreadComplete ();
			}
		} else if (ScreenShot.isCustomRead) {
			// Only clears the flag and calls the delegate; no pixels are read.
			ScreenShot.isCustomRead = false;

			if (ScreenShot.customreadComplete != null) {
				ScreenShot.customreadComplete ();
			}
		}

	}


}
