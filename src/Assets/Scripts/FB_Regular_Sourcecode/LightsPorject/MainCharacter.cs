using UnityEngine;

public class MainCharacter : MonoBehaviour {

	public static MainCharacter Instance;

	public Animator anim;

	void Awake () {
		Instance = this;
		if (anim == null)
			anim = GetComponent<Animator> ();
	}

	public void StartAnimation () {
		anim.enabled = true;
	}

	public void StopAnimation () {
		anim.enabled = false;
	}
}
