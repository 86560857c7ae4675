using UnityEngine;

// The player's lives (PlayerPrefs "GameLifes", at most 5): one more every 30 minutes while below 5.
public class CountTimer : MonoBehaviour {

	const int maxLives = 5;
	const float lifeTime = 1800f;
	float timer;
	static CountTimer _instance;

	public static CountTimer Instance {
		get {
			if (!_instance) _instance = FindObjectOfType<CountTimer>();
			if (!_instance) _instance = new GameObject("CountTimer").AddComponent<CountTimer>();
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);
		if (!PlayerPrefs.HasKey("GameLifes")) PlayerPrefs.SetInt("GameLifes", maxLives);
	}

	void Update()
	{
		if (PlayerPrefs.GetInt("GameLifes") >= maxLives) { timer = 0; return; }
		timer += Time.deltaTime;
		if (timer >= lifeTime) { timer = 0; AddLives(1); }
	}

	public void AddLives(int lives)
	{
		PlayerPrefs.SetInt("GameLifes", Mathf.Min(PlayerPrefs.GetInt("GameLifes") + lives, maxLives));
		Debug.Log("Lives: " + PlayerPrefs.GetInt("GameLifes"));
	}
}
