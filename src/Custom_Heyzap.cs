using UnityEngine;

public class Custom_Heyzap : MonoBehaviour
{
	private static Custom_Heyzap m_instance;
	public static Custom_Heyzap instance {
		get {
			if (m_instance == null) {
				GameObject customHeyzap = new GameObject ("Custom_Heyzap");
				m_instance = customHeyzap.AddComponent<Custom_Heyzap> ();
			}

			return m_instance;
		}
	}

	void Awake ()
	{
		if (m_instance == null) {
			m_instance = this;
		} else if (m_instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);
	}

	public bool isHeyZapRewardedVideoAvaialble()
	{
		return HZIncentivizedAd.IsAvailable();
	}

	public void fetchHeyZapRewardedVideo()
	{
		HZIncentivizedAd.Fetch();
	}
}
