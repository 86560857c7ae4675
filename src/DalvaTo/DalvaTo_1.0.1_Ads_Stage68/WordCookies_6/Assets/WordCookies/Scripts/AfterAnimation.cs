using UnityEngine;

// On each pet: when its animation has played, the other pet is next (num) and PetAnimation rests before showing it.
public class AfterAnimation : MonoBehaviour {

	public static int num = 1;
	public float animLength = 2f;
	Animator anim;
	float played;

	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	void Update()
	{
		if (!anim.enabled) return;
		played += Time.deltaTime;
		if (played < animLength) return;
		played = 0;
		num = (anim == PetAnimation.obj.Pet_One) ? 2 : 1;
		PetAnimation.obj.HidePet();
	}
}
