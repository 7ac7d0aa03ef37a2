using UnityEngine;
public class CharacerEarnRefersh : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance of this component advances the same two timers each frame.
    /// </summary>
    public static float refreshTimer = 0;
    public static float fetchTimer;
    void Update ()
    {
        refreshTimer += Time.deltaTime;
        fetchTimer += Time.deltaTime;
        if(refreshTimer>1f)
        {
            // Resetting to zero drops any overshoot, so refreshes run slightly more than one
            // second apart.
            refreshTimer = 0;
            GameLogic._instance.RefreshCharacterEarnButton();
        }
        if(fetchTimer>3f)
        {
            fetchTimer = 0;
            // When offline the fetch is skipped, but the timer has already reset, so the next try
            // is three seconds later.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                // A fetch is requested only when no rewarded video is ready.
                if (!Custom_Heyzap.instance.isHeyZapRewardedVideoAvaialble())
                {
                    Custom_Heyzap.instance.fetchHeyZapRewardedVideo();
                }
            }
        }
    }
}
