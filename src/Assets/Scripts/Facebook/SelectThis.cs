/*
 * Selection checkbox for one friend row, with its state held in ParentDetails.IsSelected. The tick
 * mirrors that state, as does the row's ID in FBMainMenu.InvitionIds when IsExistedInAll is set,
 * or in AskLifeIds otherwise. A row starts selected. It then changes on its own click, on
 * FBMainMenu.SelectFriendEvent, and on SelectAllFriends' event for rows of the matching tab.
 */
using UnityEngine;

public class SelectThis : MonoBehaviour
{
	
	public GetImage ParentDetails;
	public GameObject Tick;
	
	// Use this for initialization
	void  Start (){
		SelectFriendEventHandler (true);
		FBMainMenu.SelectFriendEvent += SelectFriendEventHandler;	// kept by a hidden tab's rows too: a reopened popup ticks and lists them all
    }

    void OnEnable()
    {
		// The select-all subscription lasts only while the row is enabled, so rows in a hidden tab
		// ignore select-all clicks.
		SelectAllFriends.SelectFriendsEvent += SelectFriendsEventHandler;
    }

    void OnDisable()
    {
		SelectAllFriends.SelectFriendsEvent -= SelectFriendsEventHandler;
	}
	
	void OnDestroy ()
	{
		FBMainMenu.SelectFriendEvent -= SelectFriendEventHandler;
		SelectAllFriends.SelectFriendsEvent -= SelectFriendsEventHandler;
	}
	
	void  OnMouseUpAsButton (){
		ParentDetails.IsSelected = !ParentDetails.IsSelected;

		Tick.SetActive (ParentDetails.IsSelected);

		if (ParentDetails.IsSelected) {
			if (ParentDetails.IsExistedInAll) {
				FBMainMenu.InvitionIds.Add (ParentDetails.ID);
			} else {
				FBMainMenu.AskLifeIds.Add (ParentDetails.ID);
			}
		} else {
			if (ParentDetails.IsExistedInAll) {
				FBMainMenu.InvitionIds.Remove (ParentDetails.ID);
			} else {
				FBMainMenu.AskLifeIds.Remove (ParentDetails.ID);
			}
		}
	}

    /// <summary>
    /// Sets the state directly instead of toggling it, so a repeated call with the same value
    /// leaves the tick unchanged.
    /// </summary>
    public void SelectFriendEventHandler(bool isSelect)
    {
		Tick.SetActive (isSelect);
		ParentDetails.IsSelected = isSelect;
		
		if (isSelect) {
			if (ParentDetails.IsExistedInAll) {
				FBMainMenu.InvitionIds.Add (ParentDetails.ID);
			} else {
				FBMainMenu.AskLifeIds.Add (ParentDetails.ID);
			}
		} else {
			if (ParentDetails.IsExistedInAll) {
				FBMainMenu.InvitionIds.Remove (ParentDetails.ID);
			} else {
				FBMainMenu.AskLifeIds.Remove (ParentDetails.ID);
			}
		}
	}
	
	/// <summary>
	/// A true isAppliedForAll reaches only rows with IsExistedInAll set; a false one reaches only
	/// the others.
	/// </summary>
	private void SelectFriendsEventHandler (bool isSelect, bool isAppliedForAll) {
		if (isAppliedForAll) {
			if (!ParentDetails.IsExistedInAll) {
				return;
			}
		} else {
			if (ParentDetails.IsExistedInAll) {
				return;
			}
		}
		
        Tick.SetActive(isSelect);
        ParentDetails.IsSelected = isSelect;

        if (isSelect)
        {
            if (ParentDetails.IsExistedInAll)
            {
                FBMainMenu.InvitionIds.Add(ParentDetails.ID);
            }
            else
            {
                FBMainMenu.AskLifeIds.Add(ParentDetails.ID);
            }
        }
        else
        {
            if (ParentDetails.IsExistedInAll)
            {
                FBMainMenu.InvitionIds.Remove(ParentDetails.ID);
            }
            else
            {
                FBMainMenu.AskLifeIds.Remove(ParentDetails.ID);
            }
        }
    }
}
