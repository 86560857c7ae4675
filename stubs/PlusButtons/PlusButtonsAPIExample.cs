// Stand-in for PlusButtonsAPIExample (the ad buttons plug-in's menu ad buttons): prints when they are shown or hidden.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake ()
	{
		mee = this;
	}

	public void ShoweButtons ()
	{
		Debug.Log ("PlusButtons: ad buttons shown");
	}

	public void HideButtons ()
	{
		Debug.Log ("PlusButtons: ad buttons hidden");
	}
}
