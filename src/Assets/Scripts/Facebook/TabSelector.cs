/*
 * Tab button for a friends or requests popup. Clicking a tab other than the active one hides and
 * resets all ScrollAreas and shows this tab's area at the top. It stores CurrentArea as
 * FBMainMenu's active friends or requests list and raises SetBoundsEvent with the area's scroll
 * limit. For the requests popup it also has LivesHandler switch the button texture.
 */
using UnityEngine;
using System.Collections;

public class TabSelector : MonoBehaviour
{

	public delegate void SetBounds (int i, Vector2 BoundsInY);
	public static event SetBounds SetBoundsEvent;
	
	public GameObject[] ScrollAreas;
	public int CurrentArea;
	
	public bool IsRequestsPopup;
	private Vector2 BoundsInY;

	private Vector3 localScale;
	
	// Use this for initialization
	void  Start (){
		localScale = transform.localScale;
	}
	
	void OnMouseDown ()
	{
		
		if (!IsRequestsPopup) {
			if (FBMainMenu.ActiveFriendsList == CurrentArea) {
				return;
			}
		} else {
			if (FBMainMenu.ActiveRequestsList == CurrentArea) {
				return;
			}
		}
		DeactiveAll ();

		StartCoroutine(ClickEffect());

		if (!IsRequestsPopup) {
			FBMainMenu.ActiveFriendsList = CurrentArea;
		} else {
			FBMainMenu.ActiveRequestsList = CurrentArea;
			LivesHandler.SetTexture ();
		}
		
		Vector3 TempVector3 = ScrollAreas [CurrentArea].transform.localPosition;
		TempVector3.y = 0;
		ScrollAreas [CurrentArea].transform.localPosition = TempVector3;
		
		ScrollAreas [CurrentArea].SetActive (true);
		
		CalculateBounds ();
		
		if (SetBoundsEvent != null) {
			SetBoundsEvent (CurrentArea, BoundsInY);
		}
	}

	IEnumerator ClickEffect()
	{
		transform.localScale = localScale * 0.9f;
		yield return new WaitForSeconds (0.25f);
		transform.localScale = localScale;
	}
	
	private void DeactiveAll ()
	{
		foreach (GameObject ScrollArea in ScrollAreas) {
			ScrollArea.SetActive (false);
			ScrollArea.transform.localPosition = Vector3.zero;
		}
	}
	
	private void CalculateBounds ()
	{
		if (!IsRequestsPopup) {
			GetImage[] Friends = ScrollAreas [CurrentArea].GetComponentsInChildren<GetImage> ();
			
			// Up to 12 friend rows need no scrolling, and each extra row adds 0.5, so 20 rows give
			// 8 × 0.5 = 4.
			int value = Friends.Length - 12;

			if (value > 0) {
				BoundsInY.y = value * 0.5f;
			} else {
				BoundsInY.y = 0;
			}
		} else {
			Request[] Friends = ScrollAreas [CurrentArea].GetComponentsInChildren<Request> ();
			
			// Requests allow 5 rows before scrolling, and each extra row adds 1.5, so 7 rows give
			// 2 × 1.5 = 3.
			int value = Friends.Length - 5;

			if (value > 0) {
				BoundsInY.y = value * 1.5f;
			} else {
				BoundsInY.y = 0;
			}
		}
	}
}
