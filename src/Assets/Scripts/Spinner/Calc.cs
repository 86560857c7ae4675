using UnityEngine;

// On the spin wheel: the multiplier of the part (of 8) under the pointer, from the wheel's angle.
public class Calc : MonoBehaviour {

	public static Calc obj;
	int maxparts = 8;
	float[] values = { 1f, 2f, 0f, 3f, 0.5f, 5f, 1.5f, 4f };

	void Awake()
	{
		obj = this;
	}

	public float getvalues()
	{
		int part = (int)(transform.eulerAngles.z / (360 / maxparts)) % maxparts;
		return values[part];
	}
}
