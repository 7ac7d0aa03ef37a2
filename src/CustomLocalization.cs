/*
 * Keeps one component that lasts across scenes and sets the localization language from the
 * device's system language when it wakes. The instance getter creates a GameObject carrying the
 * component if none exists yet. Awake registers the first instance, destroys any duplicate's
 * GameObject, and maps the system language to a language name.
 */
using UnityEngine;

public class CustomLocalization : MonoBehaviour
{
	private static CustomLocalization m_instance;
	public static CustomLocalization instance {
		get {
			if (m_instance == null) {
				GameObject customLocalization = new GameObject ("CustomLocalization");
				// AddComponent runs Awake on the new component, so the language is already set by
				// the time the getter returns.
				m_instance = customLocalization.AddComponent<CustomLocalization> ();
			}

			return m_instance;
		}
	}

	
	void Awake ()
	{
		if (m_instance == null) {
			m_instance =  this;
		} else if (m_instance != this) {
			Destroy (gameObject);
		}
			
		// Without this the singleton, and the language it chose, would be lost on the next scene
		// load.
		DontDestroyOnLoad (gameObject);

		if (Application.systemLanguage == SystemLanguage.English) {

			Localization.language = "English";
		
		} else if (Application.systemLanguage == SystemLanguage.French) {
			Localization.language = "French";
			
		} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			
			Localization.language = "Portuguese";
			
		} else if (Application.systemLanguage == SystemLanguage.Spanish) {
			
			Localization.language = "Spanish";
			
		} else if (Application.systemLanguage == SystemLanguage.Russian) {
			
			Localization.language = "Russian";
			
		} else if (Application.systemLanguage == SystemLanguage.Chinese) {
			
			// Any Chinese system language maps to ChineseSimplified.
			Localization.language = "ChineseSimplified";
			
		} else if (Application.systemLanguage == SystemLanguage.Korean) {
			
			Localization.language = "Korean";
			
		} else if (Application.systemLanguage == SystemLanguage.Japanese) {
			
			Localization.language = "Japanese";
			
		} else if (Application.systemLanguage == SystemLanguage.German) {
			
			Localization.language = "German";
			
		} else if (Application.systemLanguage == SystemLanguage.Polish) {
			
			Localization.language = "Polish";
			
		} else if (Application.systemLanguage == SystemLanguage.Thai) {
			
			Localization.language = "Thailand";
			
		} else if (Application.systemLanguage == SystemLanguage.Vietnamese) {
			
			Localization.language = "Vietnamese";
			
		} else {
				
			// Any language not listed, Italian for example, falls back to English.
			Localization.language = "English";
		}	
		Debug.Log ("Current languagne is "+ Application.systemLanguage.ToString());
		Debug.Log("Current languagne of locationlize is is " + Localization.language);
	}



}
