/*
 * Drives a loading bar. It shows the progress window on Awake, then raises progress by a fixed
 * step each frame. Past 1.0 it hides the window, starts the menu and audio, and destroys itself.
 */
using UnityEngine;

public class SmartLoading : MonoBehaviour {
    private float sliderProgress ;
    private bool isdone = false;
    public UILabel percentageLabel;


    void Awake() {
        NGUITools.SetActiveSelf(NGUI_Manager._instance.windows.progress_Window, true);
    }

    void Start () {
        sliderProgress = 0.0f;
	}
	
	void Update () {

        if (isdone) {
            return;
        }
        // The step does not scale with time. 0.01679 × 60 ≈ 1.007, so the bar passes 1.0 on the
        // 60th frame.
        sliderProgress += 0.01679f;
        NGUI_Manager._instance.mainMenu.progresslider.value = sliderProgress;
        percentageLabel.text = ((int)(sliderProgress * 100F)).ToString() + " %"; 
        if (sliderProgress > 1.0f)
        {
            NGUITools.SetActiveSelf(NGUI_Manager._instance.windows.progress_Window, false);
            isdone = true;
            NGUI_Manager._instance.initialMenuITween();
            AudioManager._instance.DealyStart();
            Destroy(gameObject);
        }
	}
}
