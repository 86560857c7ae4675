using UnityEngine;

// In-game "quit level?" board (Quit_Yes, Quit_No, HomeBT).
public class QuitBoard : MonoBehaviour {

	public static QuitBoard obj;

	void Awake()
	{
		obj = this;
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}

	public void ShowQuitBoard()
	{
		gameObject.SetActive(true);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", "easeOutBack", "islocal", true));
	}

	public void HideQuitBoard()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3f, "islocal", true, "oncomplete", "AfterHide", "oncompletetarget", gameObject));
	}

	void AfterHide()
	{
		gameObject.SetActive(false);
	}
}
