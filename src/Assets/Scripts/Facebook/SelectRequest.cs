/*
 * Toggles one request row's selection on click and shows or hides its tick. It also adds or
 * removes the row's user and request IDs in FBMainMenu's send lists or accept lists, chosen by
 * IsExistedToSent.
 */
using UnityEngine;

public class SelectRequest : MonoBehaviour
{
	public Request ParentDetails;
	public GameObject Tick;
	
	// Use this for initialization
	void  Start (){
	}
	
	
	void  OnMouseUpAsButton (){
		ParentDetails.IsSelected = !ParentDetails.IsSelected;

		Tick.SetActive (ParentDetails.IsSelected);

		if (ParentDetails.IsSelected) {
                        // Both IDs are added or removed together, so each send or accept pair of
                        // lists stays in step for this row.
                        if (ParentDetails.IsExistedToSent)
            {
                FBMainMenu.SendLifeIds.Add(ParentDetails.UserID);
                FBMainMenu.SendRequestIds.Add(ParentDetails.RequestID);
            }else
            {
                FBMainMenu.AcceptLifeIds.Add(ParentDetails.UserID);
                FBMainMenu.AcceptRequestIds.Add(ParentDetails.RequestID);
            }
		}else{
            if (ParentDetails.IsExistedToSent)
            {
                FBMainMenu.SendLifeIds.Remove(ParentDetails.UserID);
                FBMainMenu.SendRequestIds.Remove(ParentDetails.RequestID);
            }else
            {
                FBMainMenu.AcceptLifeIds.Remove(ParentDetails.UserID);
                FBMainMenu.AcceptRequestIds.Remove(ParentDetails.RequestID);
            }
		}
	}
}
