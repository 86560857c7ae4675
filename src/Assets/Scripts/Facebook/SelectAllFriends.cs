/*
 * Select-all toggle for the two friend tabs, where ActiveTwoTabs holds one selected state per tab,
 * indexed by FBMainMenu.ActiveFriendsList. A click flips the active tab's state, updates the label
 * and texture, and raises SelectFriendsEvent so each friend row applies the new state. A tab
 * switch from TabSelector only refreshes the label and texture. Opening the popup resets both tabs
 * to selected.
 */
using UnityEngine;
public class SelectAllFriends : MonoBehaviour
{
	//Selecting or De-Selecting Both All Friends and Other Friends

	public bool[] ActiveTwoTabs;
	public TextMesh SelectText;
	public Texture[] SelectDeselectTextures;

	public delegate void SelectFriends (bool isSelect, bool isAppliedForAll);
	public static event SelectFriends SelectFriendsEvent;

	void  OnEnable (){
		FBMainMenu.PopupEvent += PopupEventHandler;
		TabSelector.SetBoundsEvent += HandleSetBoundsEvent;
	}
	void  OnDisable (){
		FBMainMenu.PopupEvent -= PopupEventHandler;
		TabSelector.SetBoundsEvent -= HandleSetBoundsEvent;
	}
	
	/// <summary>
	/// i indexes ActiveTwoTabs directly, so it must be 0 or 1. Texture 0 goes with the selected
	/// state and texture 1 with the deselected one.
	/// </summary>
	void HandleSetBoundsEvent(int i, Vector2 BoundsInY)
    {
		//Code For ONly 2 Tabs i.e AllFriends and Othe Friends
		if (ActiveTwoTabs[i]) {
            if (SelectText)
            {
                SelectText.text = "Deselect All";
            }
            
            if (SelectDeselectTextures.Length > 0)
            {
                GetComponent<Renderer>().material.mainTexture = SelectDeselectTextures[0];
            }
		} else {
            if (SelectDeselectTextures.Length > 0)
            {
                GetComponent<Renderer>().material.mainTexture = SelectDeselectTextures[1];
            }
            if (SelectText)
            {
                SelectText.text = "Select All";
            }
		}
	}
	void OnMouseUpAsButton () {
        Debug.Log("Selecting all");

        ActiveTwoTabs[FBMainMenu.ActiveFriendsList] = !ActiveTwoTabs[FBMainMenu.ActiveFriendsList];

        bool isAppliedForAll = false;
        // Only tab 0 sends isAppliedForAll as true; SelectThis rows use it to decide which tab's
        // rows respond.
        if (FBMainMenu.ActiveFriendsList == 0)
        {
            isAppliedForAll = true;
        }
        HandleSetBoundsEvent(FBMainMenu.ActiveFriendsList, Vector2.zero);

        if (SelectFriendsEvent != null)
        {
            SelectFriendsEvent(ActiveTwoTabs[FBMainMenu.ActiveFriendsList],isAppliedForAll);
        }
        else
        {
            Debug.Log("No Events are there");
        }
	}

	void PopupEventHandler ()
	{
        ActiveTwoTabs[0] = true;
        ActiveTwoTabs[1] = true;
        if (SelectText)
        {
            SelectText.text = "DeselectAll";
        }
        
        if (SelectDeselectTextures.Length > 0)
        {
            GetComponent<Renderer>().material.mainTexture = SelectDeselectTextures[0];
        }
	}
}
