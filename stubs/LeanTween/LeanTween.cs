// Stand-in for LeanTween (the free tween library): LeanTween.move, the one member the game's scripts call.
// The tween is a component on its target that moves it linearly on the simulated clock, then removes itself.
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void move(GameObject target, Vector3 to, float time)
	{
		LeanTween t = target.AddComponent<LeanTween>();
		t.from = target.transform.position;
		t.to = to;
		t.time = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		transform.position = Vector3.Lerp(from, to, p);
		if (p >= 1f)
			Destroy(this);
	}
}
