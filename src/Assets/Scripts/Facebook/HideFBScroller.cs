/*
 * On Awake, hides the horizontal slider if its instance exists.
 */
using UnityEngine;

public class HideFBScroller : MonoBehaviour {

	void  Awake (){
		if(SliderControlHorizontal.mee)
		SliderControlHorizontal.mee.HideMe ();
	}
}
