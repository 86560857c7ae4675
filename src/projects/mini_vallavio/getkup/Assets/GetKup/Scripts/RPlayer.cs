using UnityEngine;

// The game's audio: background music and the click/effect sources.
// "Sound" and "Music" (PlayerPrefs ints, 1 = on, default on) are set by the settings toggles.
public class RPlayer : MonoBehaviour {

	public static RPlayer obj;

	public AudioSource BgSource;
	public AudioSource ClipSource;
	public AudioSource Source3;
	public AudioSource Source4;
	public AudioSource Source5;
	public AudioClip[] Clips;	// 0 click, 3..5 stars, 7 level complete, 8 gold box

	private bool bgOn;

	void Awake()
	{
		obj = this;
	}

	void Start()
	{
		PlayBgM(true);
	}

	void Update()
	{
		bool musicOn = PlayerPrefs.GetInt("Music", 1) == 1;
		if (bgOn && musicOn && !BgSource.isPlaying)
			BgSource.Play();
		if ((!bgOn || !musicOn) && BgSource.isPlaying)
			BgSource.Stop();
	}

	public void PlayBgM(bool play)
	{
		bgOn = play;
		Update();
	}

	void PlayOn(AudioSource source, int index, ulong delay)
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			source.clip = Clips[index];
			source.Play();
		}
	}

	public void PlayClip(int index, ulong delay = 0)
	{
		PlayOn(ClipSource, index, delay);
	}

	public void PlaySource3Clip(int index, ulong delay, string note)
	{
		PlayOn(Source3, index, delay);
	}

	public void PlaySource4Clip(int index, ulong delay)
	{
		PlayOn(Source4, index, delay);
	}

	public void PlaySource5Clip(int index, ulong delay)
	{
		PlayOn(Source5, index, delay);
	}
}
