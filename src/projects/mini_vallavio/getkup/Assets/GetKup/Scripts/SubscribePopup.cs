using UnityEngine;

// Subscribe / feedback popup opened from the exit page's FeedBack button.
public class SubscribePopup : MonoBehaviour {

	public static SubscribePopup Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Open(bool open)
	{
		gameConfigs.IsSubscribePopupOpened = open;
		gameObject.SetActive(open);
		if (open)
		{
			transform.localScale = Vector3.zero;
			iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", "easeOutBack", "islocal", true));
		}
	}
}
