using UnityEngine;

public class HelpManager : MonoBehaviour {

	public static HelpManager Instance;

	public GameObject HelpPopup;
	public PieceDefinition[] PiecesTypes;		// 0 normal, 1 horizontal, 2 vertical, 3 bomb (T or L), 4 five power
	public Vector3 DefaultScale = new Vector3 (0.8f, 0.8f, 1f);
	public float Distance = 0.9f;		// between two pieces
	public float MakeItCenterVal;

	void Awake () {
		Instance = this;
		MakeItCenterVal = -(5 - 1) * Distance / 2f;		// help pieces parent x so the 5 columns sit around the centre
	}

	public void HideHelpPopup () {
		foreach (Help help in HelpPopup.GetComponentsInChildren<Help> ()) {
			help.StopAllCoroutines ();
			foreach (Transform t in help.GetComponentsInChildren<Transform> ())
				iTween.Stop (t.gameObject);
		}
		HelpPopup.SetActive (false);
	}
}
