/*
 * Slides the spin-wheel panel in and out with iTween, growing or shrinking and fading its spin and
 * close buttons with small staggered delays, and dims the background through TargetBoard's black
 * image while the panel is shown. Awake puts the instance in the static obj for other scripts.
 * ShowSpinWheel turns the object on before tweening. HideSpinWheel tweens it away and, through the
 * scale tween's onComplete, reaches AfterAnim, which removes the dimming and turns the object off.
 * NewAcheivement is reached by SendMessage from Spinit.
 */
using UnityEngine;

public class SpinWheelAnim : MonoBehaviour
{

				public GameObject SpinBtn;
				public GameObject CloseBtn;
				public static SpinWheelAnim obj;

				void Start()
				{

								// Both buttons start transparent and at zero scale, so the scale
								// and alpha tweens to 1 in ShowSpinWheel make them grow and fade
								// in.
								iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 0, "islocal", true));
								iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 0, "islocal", true));

								iTween.ScaleTo(SpinBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true));
								iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true));
				}

				void Awake()
				{
								obj = this;
				}
				public void HideSpinWheel()
				{
								// The panel rises to local y 12 after 0.4 s, while the buttons
								// begin shrinking earlier, at delays from 0.1 to 0.25 s.
								iTween.MoveTo(this.gameObject, iTween.Hash("y", 12, "time", 1, "delay", 0.4f, "easetype", "easeOutBack", "islocal", true));

								// The onComplete runs AfterAnim on this object once this 1 s tween
								// ends, 1.1 s after the call.
								iTween.ScaleTo(SpinBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "delay", 0.1f, "easetype", "easeOutBack", "islocal", true, "onComplete", "AfterAnim", "onCompleteTarget", this.gameObject));
								iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "delay", 0.15f, "easetype", "easeOutBack", "islocal", true));

								iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 0, "time", 1, "delay", 0.2f, "easetype", "easeOutBack", "islocal", true));
								iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 0, "time", 1, "delay", 0.25f, "easetype", "easeOutBack", "islocal", true));
				}
				// the first spin of the wheel (Spinit, the spin button, sends it to this page)
				void NewAcheivement()
				{
								Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_FIRSTSPIN, true);
				}
				void AfterAnim()
				{
								TargetBoard.obj.HideBlackImage();
								this.gameObject.SetActive(false);
				}
				public void ShowSpinWheel()
				{
								TargetBoard.obj.ShowBlackImage();
								// The object is activated before its tweens are added so that they
								// run on an active object.
								this.gameObject.SetActive(true);

								iTween.MoveTo(this.gameObject, iTween.Hash("y", -2.94f, "time", 1, "delay", 0f, "easetype", "easeOutBack", "islocal", true));

								iTween.ScaleTo(SpinBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1, "delay", 0.3f, "easetype", "easeOutBack", "islocal", true));
								iTween.ScaleTo(CloseBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1, "delay", 0.4f, "easetype", "easeOutBack", "islocal", true));

								iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 1, "time", 1, "delay", 0.3f, "easetype", "easeOutBack", "islocal", true));
								iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 1, "time", 1, "delay", 0.4f, "easetype", "easeOutBack", "islocal", true));
				}
}
