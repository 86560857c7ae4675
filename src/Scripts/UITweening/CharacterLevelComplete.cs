using UnityEngine;

public class CharacterLevelComplete : MonoBehaviour {

	public static CharacterLevelComplete Instance;

	public Animator anim;

	void Awake () {
		Instance = this;
		if (anim == null)
			anim = GetComponent<Animator> ();
	}

	public void StartAnimation () {
		anim.enabled = true;
	}
}
