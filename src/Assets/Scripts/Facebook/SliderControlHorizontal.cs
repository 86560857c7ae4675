using UnityEngine;
using System.Collections.Generic;

// The horizontal strip of friends' scores on a level, seen through its scroll camera, and the friends the player beat there.
public class SliderControlHorizontal : MonoBehaviour
{
	public static SliderControlHorizontal mee;

	public static float ScoreScrollerY;
	public static bool CameFromLevelComplete;
	public static int CurrentPlayerLevelScore;
	public static int CurrentPlayerLevelBestScore;

	// the best score the player beat, and up to three beaten friends ([0] is the same one)
	public static string beatedPersonFbId;
	public static string beatedPersonName = string.Empty;
	public static string beatedScore = string.Empty;
	public static string beatedPushtoken;
	public static Texture beatedPic;
	public static string[] beatedPersonName_array = new string[] { string.Empty, string.Empty, string.Empty };
	public static string[] beatedScore_array = new string[] { string.Empty, string.Empty, string.Empty };
	public static Texture[] beatedPic_array = new Texture[3];

	public bool IsScrollCameraActive;
	public Camera ScrollCamera;
	public GameObject Scroller;		// parent of the rows
	public GameObject ScoreRow;		// template: FBFriendLevelSelection and two TextMesh (name, score)
	public float RowWidth = 2.5f;
	public int RowsInView = 4;

	private float minX;

	void Awake ()
	{
		mee = this;
		HideMe ();
	}

	void Update ()
	{
		if (ScrollCamera)
			ScrollCamera.enabled = IsScrollCameraActive;
		if (!IsScrollCameraActive || Input.touchCount == 0 || Input.GetTouch (0).phase != TouchPhase.Moved)
			return;
		Vector3 pos = Scroller.transform.localPosition;
		pos.x = Mathf.Clamp (pos.x + Input.GetTouch (0).deltaPosition.x * 0.02f, minX, 0);
		Scroller.transform.localPosition = pos;
	}

	// rows ordered from the best score: FB ids, names, scores
	public void ShowMe (List<string> ids, List<string> names, List<int> scores)
	{
		HideRows ();
		for (int i = 0; i < ids.Count; i++) {
			GameObject row = Instantiate (ScoreRow) as GameObject;
			row.SetActive (true);
			row.transform.parent = Scroller.transform;
			row.transform.localPosition = new Vector3 (i * RowWidth, 0, 0);
			row.GetComponent<FBFriendLevelSelection> ().ProfilePic.material.mainTexture = FBMainMenu.Instance.GetProfilePic (ids [i]);
			TextMesh[] texts = row.GetComponentsInChildren<TextMesh> (true);
			texts [0].text = (i + 1) + ". " + names [i].Split (' ') [0];
			texts [1].text = scores [i].ToString ();
		}
		minX = -Mathf.Max (0, ids.Count - RowsInView) * RowWidth;
		Scroller.transform.localPosition = new Vector3 (0, ScoreScrollerY, Scroller.transform.localPosition.z);
		Scroller.SetActive (true);
		IsScrollCameraActive = true;
	}

	public void HideMe ()
	{
		IsScrollCameraActive = false;
		if (ScrollCamera)
			ScrollCamera.enabled = false;
		CameFromLevelComplete = false;
		HideRows ();
		Scroller.SetActive (false);
	}

	void HideRows ()
	{
		foreach (Transform row in Scroller.transform) {
			Destroy (row.gameObject);
		}
	}
}
