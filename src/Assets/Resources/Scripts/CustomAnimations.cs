using UnityEngine;

public class CustomAnimations : MonoBehaviour {

	public static CustomAnimations Instance;

	public GameObject PieceDestroyEffect;		// particles where a piece is destroyed
	public GameObject horizontalAnim;		// row clear of a horizontal power
	public GameObject verticalAnim;			// column clear of a vertical power
	public GameObject bombAnim;				// blast of a T or L power

	void Awake () {
		Instance = this;
	}
}
