using UnityEngine;

public class SpecialFive : MonoBehaviour {

	public static SpecialFive mee;

	public GameObject FivepowerAnim;		// the colour bomb spark that flies to every piece of its colour

	void Awake () {
		mee = this;
	}
}
