/*
 * After a short delay, requests a promo for non-premium players past a play-count threshold, and
 * relays pause and unpause messages to the UI manager.
 */
using UnityEngine;

public class iOSBridge : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Invoke calls by method name after 0.1 s, so renaming the target method fails silently.
        Invoke("ShowKetchappPromo", 0.1f);
	}


    public void ShowKetchappPromo() {
        if (GameData.Ach_Premium == 1)
            return;

        // The comparison is strict. With a threshold of 3, at least 4 plays are needed.
        if (GameData.overallPlay_Count > GameData.Set_InHouseGameOverCount)
        {
            KetchappPromo.RequestKetchappPromo();
        }
    }


    public void PauseGame(string message)
    {
        NGUI_Manager._instance.CrossPromoPause();
    } 

    public void UnPauseGame(string message){
        NGUI_Manager._instance.CrossPromoUnPause();
    }

    #region Utils
    public static string GetLanguage()
    {
        return string.Empty;
    }

    public static string HelloWorldString()
    {
        return string.Empty;
    }
    #endregion
}
