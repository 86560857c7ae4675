using UnityEngine;

/*
 *      LController controls the level map: levels unlocked, challenge mode,
 *      the map's pieces shown and hidden under pages, friends' icons on level tiles
 */

public class LController : MonoBehaviour {

	public static LController obj;
	public static int totallevels = 60;
	public static bool ChallengeMode;
	public static bool isEnabled = true;	// the map takes clicks
	public static bool isnextClicked;		// came back from a level complete
	public static bool lcpause;				// the spin wheel is over the map
	public GameObject Pieces;				// the map's tiles
	private LevelSelection map;

	void Awake ()
	{
		obj = this;
		map = FindObjectOfType<LevelSelection> ();
		isEnabled = true;
		lcpause = false;
		ChallengeMode = false;	// back on the map: a challenge starts from its page
		WinningConditions.Maxlevelplayed = false;
		if (PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) < 1) {
			PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 1);
		}
	}

	public void HidePieces ()
	{
		Pieces.SetActive (false);
	}

	public void ShowPieces ()
	{
		Pieces.SetActive (true);
	}

	// puts a friend's icon on the tile of level 'from' and moves it to the tile of level 'to'
	public void MoveIcon (GameObject icon, int from, int to, float time)
	{
		icon.transform.parent = Tile (to);
		icon.transform.position = Tile (from).position;
		iTween.MoveTo (icon, iTween.Hash ("x", 0, "y", 0, "z", -0.5f, "time", time, "islocal", true));
	}

	Transform Tile (int level)
	{
		level = Mathf.Min (level, totallevels);	// a friend past the map's last level (saved on winning it) stands on it
		return map.clone [(level - 1) / map.totalobjectsinprefab].transform.Find (level.ToString ());
	}
}
