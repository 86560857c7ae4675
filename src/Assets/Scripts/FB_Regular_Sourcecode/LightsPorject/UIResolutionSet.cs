using UnityEngine;

// x positions laid out for a 720x1280 screen, moved for the device's aspect.
public class UIResolutionSet {

	public static float newPosX(float x)
	{
		return x * ((float)Screen.width / Screen.height) / (720f / 1280f);
	}
}
