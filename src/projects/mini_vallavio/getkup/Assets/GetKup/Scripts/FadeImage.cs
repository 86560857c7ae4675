using UnityEngine;

// Black screen that fades in before a scene load and out when the next scene starts. Kept across scenes.
public class FadeImage : MonoBehaviour {

	public static FadeImage Instance;

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetFade(bool fade)
	{
		gameObject.SetActive(true);
		iTween.Stop(gameObject);
		if (fade)
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.3f));
		else
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "oncomplete", "AfterFadeOut", "oncompletetarget", gameObject));
	}

	void AfterFadeOut()
	{
		gameObject.SetActive(false);
	}
}
