using UnityEngine;

public class ShuffleAnimation : MonoBehaviour {

	public static ShuffleAnimation Instance;

	public GameObject[] bubbles;
	Vector3[] startPositions;
	Vector3[] startScales;

	void Awake () {
		Instance = this;
		startPositions = new Vector3[bubbles.Length];
		startScales = new Vector3[bubbles.Length];
		for (int i = 0; i < bubbles.Length; i++) {
			startPositions [i] = bubbles [i].transform.localPosition;
			startScales [i] = bubbles [i].transform.localScale;
		}
	}

	public void Reset () {		// poping bubbles back to the staring point
		for (int i = 0; i < bubbles.Length; i++) {
			iTween.Stop (bubbles [i]);
			bubbles [i].transform.localPosition = startPositions [i];
			bubbles [i].transform.localScale = startScales [i];
			bubbles [i].SetActive (true);
		}
	}
}
