/*
 * Runs a step-by-step help overlay on top of the game board, and advances it each time the OK
 * button is clicked. A click shrinks the current arrow, message box and button, then fires two
 * delayed calls: okBtnClickEvent, which moves the shared step number
 * NewUserHelp.CurrenthelpNumber, and callnewmessage, which rebuilds the overlay for whatever
 * number it finds. callnewmessage clears what the previous step left behind, then a switch on the
 * number shows one message, places the arrow and frame, starts the arrow's looping slide and moves
 * chosen board pieces in z. All state lives in statics and in NewUserHelp.mee's arrays, and 100 is
 * the resting value that ends a sequence. The step number at click time decides which delayed call
 * fires first, and so whether the current step or the next one is drawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Meant to sit on the OK button object: OnMouseUpAsButton acts only when the object is named
/// okBtn. The object needs a Collider for that callback to fire. Start needs NewUserHelp.mee to be
/// awake, and each board cell a step highlights must hold a piece with thisPiece set, or building
/// that step's highlight array throws.
/// </summary>
public class ButtonsHandler : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance that ran Awake most recently; it is null until any instance
    /// has woken, and a later instance overwrites an earlier one.
    /// </summary>
    public static ButtonsHandler mee;

    /// <summary>
    /// Reads JMFUtils.gm on every access instead of caching it, so each use sees whatever that
    /// field holds at the time of the call.
    /// </summary>
    static GameManager gm { get { return JMFUtils.gm; } }
    [HideInInspector]
    public GameObject Moparent;
    public static GameObject BackPanelHolder_help;
    /// <summary>
    /// Publishing the instance in Awake makes mee available to other scripts' Start methods, since
    /// Unity runs every Awake before any Start.
    /// </summary>
    void Awake() { mee = this; }
    /// <summary>
    /// Index into the current highlightobjects array; steps 7, 8, 9, 10 and 12 set it just before
    /// using it to push one piece further, to z -6.
    /// </summary>
    private int _index;
    /// <summary>
    /// Second index, used the same way as _index by the same steps; it is always set together with
    /// _index.
    /// </summary>
    private int _index2;
    static Dictionary<string, int> fl;
    /// <summary>
    /// Runs after every Awake, so NewUserHelp.mee should already be assigned here. messageObject
    /// needs at least two entries, and entry 1 must have a parent transform, or Moparent stays
    /// unset.
    /// </summary>
    void Start()
    {
        Moparent = NewUserHelp.mee.messageObject[1].transform.parent.gameObject;
    }
    /// <summary>
    /// Advances the step number and is run by Invoke from OnMouseUpAsButton. Listed numbers end the
    /// sequence by jumping to 100 and hiding transparentBg; any other number below 100 goes up by
    /// one. Example: at 8 it becomes 9, and the callnewmessage that fires 0.1 s later draws step 9.
    /// </summary>
    void okBtnClickEvent()
    {

        // Steps 1, 7, 11, 17, 19, 21, 23 and 25 count as last steps. A click while one of these is
        // showing closes the help instead of moving to the next number.
        if (NewUserHelp.CurrenthelpNumber == 1 || NewUserHelp.CurrenthelpNumber == 7 || NewUserHelp.CurrenthelpNumber == 11 || NewUserHelp.CurrenthelpNumber == 17 || NewUserHelp.CurrenthelpNumber == 19 || NewUserHelp.CurrenthelpNumber == 21 || NewUserHelp.CurrenthelpNumber == 23 || NewUserHelp.CurrenthelpNumber == 25)
        {
            gm.transparentBg.SetActive(false);
            // 100 is the resting value. callnewmessage then runs its case 100, which only hides
            // messages and clears TargetBoard.IsHelpShowing.
            NewUserHelp.CurrenthelpNumber = 100;
        }
        else
        {
            // Once the number is 100, further clicks leave it unchanged here, so the overlay stays
            // closed.
            if (NewUserHelp.CurrenthelpNumber != 100)
            {
                // A plain increment, so the next step is always number + 1. Example: 26 moves to
                // 27 and 30 moves to 31. A number with no matching case in callnewmessage (such as
                // 32) still gets the common reset but draws nothing new.
                NewUserHelp.CurrenthelpNumber++;
                Debug.Log("increase Help Number" + NewUserHelp.CurrenthelpNumber);
            }
        }
    }
    int[] HelpsToCheck = { 2, 6, 18, 24, 25, 26, 27, 28 };
    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on, so a
    /// press that drags off the button does nothing.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // Uses the GameObject's name to pick the action, so renaming the object in the scene
        // silently turns the click off.
        switch (this.name)
        {
            case "okBtn":
                // Called on the FBMainMenu singleton first, before any animation or delayed call
                // is set up.
                FBMainMenu.Instance.makeGamePause();
                // Invoke finds the method by its name string, so renaming callnewmessage is not
                // caught by the compiler. The delays differ so the two calls swap order: at step
                // 0, callnewmessage (0.5 s) draws step 0 and okBtnClickEvent (0.6 s) then moves to
                // 1. At any other step, okBtnClickEvent (0.5 s) advances first and callnewmessage
                // (0.6 s) draws the new number.
                if (NewUserHelp.CurrenthelpNumber == 0)
                {
                    Invoke("callnewmessage", 0.5f);
                }
                else
                {
                    Invoke("callnewmessage", 0.6f);
                }
                // The arrow and the message box start shrinking after 0.2 s and reach zero at 0.6
                // s, the same moment the later delayed call fires for steps other than 0. The old
                // content has therefore vanished just as callnewmessage places the new content.
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.easeInBack));
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.easeInBack));
                // The button itself shrinks at once over 0.4 s. The punch below runs together with
                // it as a short scale jolt to acknowledge the press.
                iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
                iTween.PunchScale(gameObject, iTween.Hash("x", 0.3, "y", 0.3, "time", 0.3));

                // Mirrors the delays chosen above. At step 0 the increment must come after
                // callnewmessage, or the overlay would skip straight from 0 to 1 on the first
                // click.
                if (NewUserHelp.CurrenthelpNumber == 0)
                {
                    Invoke("okBtnClickEvent", 0.6f);
                }
                else
                {
                    Invoke("okBtnClickEvent", 0.5f);
                }
                // Hides the highlight frame as soon as the click lands. callnewmessage hides it
                // again, and arrangeFrame shows it only for steps that call it.
                NewUserHelp.mee.frame1.SetActive(false);
                break;

        }
    }

    /// <summary>
    /// Hides every GameObject in NewUserHelp.mee.messageObject. Entries of message_Go are not
    /// touched here, which is why case 45 turns message_Go[9] off by hand.
    /// </summary>
    void CloseAllMessages()
    {
        for (int i = 0; i < NewUserHelp.mee.messageObject.Length; i++)
        {
            if (NewUserHelp.mee)
            {
                NewUserHelp.mee.messageObject[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Rebuilds the overlay for the current NewUserHelp.CurrenthelpNumber. It first undoes the
    /// previous step: it shows transparentBg, hides bg2 and the frame, stops the arrow and puts the
    /// old highlighted pieces back to z 0. It then runs the step's own case. It is called by name
    /// through Invoke from OnMouseUpAsButton, and Level3help is chained the same way from case 14.
    /// </summary>
    public void callnewmessage()
    {
        Debug.Log("Invoke callnewmessage called.." + NewUserHelp.CurrenthelpNumber);
        // Turned on for every step. Cases 14, 40, 46 and 100 turn it off again within this same
        // call.
        gm.transparentBg.SetActive(true);
        // bg2 stays off unless the step turns it back on; only cases 7, 8, 9, 10 and 12 do.
        NewUserHelp.mee.bg2.SetActive(false);
        NewUserHelp.mee.frame1.SetActive(false);
        // Stops any looping arrow tween from the previous step before the new case may start
        // another one with LoopArrow.
        stopArrowLoop();
        // Uses highlightobjects as the previous step left it, before the switch replaces the
        // array. This order matters: running it after the switch would reset the new pieces and
        // leave the old ones at their raised depth.
        for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
        {
            NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, 0);
        }
        // The numbers 5, 6, 15, 21, 22, 23, 25, 32, 37 and 41 have no case. For them only the
        // reset above runs, with transparentBg on and no message shown.
        switch (NewUserHelp.CurrenthelpNumber)
        {
            // First step: shows messageObject[1], grows Moparent to 2.3, points the arrow and
            // slides it along x. It frames four pieces, pushes them to z -6 and swaps the OK
            // button's sprite.
            case 0:
                Debug.Log(" >> case 0");
                CloseAllMessages();
                NewUserHelp.mee.messageObject[1].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.3f, "time", 1, "onComplete", string.Empty, "onCompleteTarget", gameObject));
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(-2.3f, -3.8f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                // Each cell must hold a piece whose thisPiece is set, or this line throws before
                // any piece is moved. The same holds for every highlight array built below.
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[2, 2].piece.thisPiece.transform, gm.board[3, 2].piece.thisPiece.transform, gm.board[3, 3].piece.thisPiece.transform, gm.board[3, 4].piece.thisPiece.transform };
                // The coroutine waits 1 s before the slide starts, so the arrow's 1 s scale-up
                // finishes first even though the arrow is positioned in the same call.
                LoopArrow("x", string.Empty, 3.5f);
                arrangeFrame(new Vector3(-1.17f, -2.34f, -8.893459f));
                // Case 0 moves every framed piece straight to z -6, the depth that the other steps
                // keep for one or two emphasised pieces.
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -6f);
                }
                // Replaces the OK button's sprite with entry 26 of messageTexture. This case is
                // the only place in this class that changes that sprite.
                NewUserHelp.mee.okbtn.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[26];
                break;
            // Shows messageObject[1] again at 2.5 scale, with an arrow but no frame and no
            // highlighted pieces.
            case 1:
                Debug.Log(" >> case 1");
                CloseAllMessages();
                NewUserHelp.mee.messageObject[1].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1, "onComplete", string.Empty, "onCompleteTarget", gameObject));
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(-2.907794f, -3.654594f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                // LeanTween moves this button object to x 50, y 4.4 over 0.2 s and keeps its
                // current z.
                LeanTween.move(gameObject, new Vector3(50, 4.4f, gameObject.transform.position.z), 0.2f);
                break;
            // Uses message_Go[12] as the message. It frames a group of pieces and slides the arrow
            // along y.
            case 2:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                // Making message_Go[12] the current messagebox also decides what the next click
                // shrinks, since OnMouseUpAsButton scales NewUserHelp.mee.messagebox to zero.
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[12];
                NewUserHelp.mee.message_Go[12].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0f, 9.6f, -2.119999f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                // The arrow is placed in world space here. Several later cases set its
                // localPosition instead, so those numbers are relative to its parent.
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(-2.54f, -10.6f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                // The frame is rotated 90 degrees about z; see arrangeFrame.
                arrangeFrame(new Vector3(-3.8f, -9.98f, -2f), 90);
                // Picks the arrow's sprite from arrowsTexture by index. Each step chooses its own
                // index together with the sign and axis it passes to LoopArrow.
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[0];
                LoopArrow("y", string.Empty, 3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        {  gm.board[1, 0].piece.thisPiece.transform, gm.board[2, 0].piece.thisPiece.transform, gm.board[3, 0].piece.thisPiece.transform ,gm.board[1,1].piece.thisPiece.transform };
                // Destroyed or missing entries are skipped by the Unity null check. Every other
                // entry goes to z -3, and entries at index 1 or 4 go on to -6. With these four
                // entries only index 1 matches, so board[2, 0] ends at -6.
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                        if (i == 1 || i == 4)
                        {
                            NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -6f);
                        }
                    }
                }
                break;

            // Same layout as case 2, using message_Go[13]. The arrow slides along y by -3.5, the
            // opposite way, and the highlight is column 0, rows 0 to 3; board[0, 1] ends at z -6.
            case 3:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[13];
                NewUserHelp.mee.message_Go[13].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0f, 9.66f, -2.119999f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                // The arrow is set by localPosition, so the -48.22 is measured in its parent's
                // space, not in world units.
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-48.22f, 1.32f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(-6.13f, -4.9f, -2f), 90);
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[2];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[0, 0].piece.thisPiece.transform, gm.board[0, 1].piece.thisPiece.transform, gm.board[0, 2].piece.thisPiece.transform, gm.board[0, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                        if (i == 1 || i == 4)
                        {
                            NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -6f);
                        }
                    }
                }
                break;
            // Closes this sequence with message_Go[14] and the OK button, both placed in local
            // space. The arrow is not rescaled here, so it stays at the zero scale the click left
            // it at.
            case 4:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[14];
                NewUserHelp.mee.message_Go[14].SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42f, -3.33f, -2.119999f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-42f, -7.66f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                // With the number at 100, the next click's okBtnClickEvent leaves it unchanged and
                // callnewmessage runs case 100, which hides this message.
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;

                break;
            // Shows messageObject[6] with a y-sliding arrow. It frames six pieces around cell 3,3,
            // pushes two of them further forward and turns bg2 on.
            case 7:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[6].SetActive(true);
                NewUserHelp.mee.messageObject[6].transform.localPosition = new Vector3(0f, 8.22f);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(-1.2f, -9f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[0];
                // The x value is computed from two parts: -2.8 + 0.32 = -2.48.
                arrangeFrame(new Vector3(-2.8f + .32f, -8.64f, -2f), 90);
                LoopArrow("y", string.Empty, 3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[3, 5].piece.thisPiece.transform, gm.board[3, 4].piece.thisPiece.transform, gm.board[3, 3].piece.thisPiece.transform, gm.board[3, 2].piece.thisPiece.transform, gm.board[4, 3].piece.thisPiece.transform, gm.board[5, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                // With this six-entry array, index 3 is board[3, 2] and index 2 is board[3, 3], so
                // those two pieces go to z -6 while the other four stay at -3.
                _index = 3;
                _index2 = 2;
                NewUserHelp.mee.bg2.SetActive(true);

                NewUserHelp.mee.highlightobjects[_index].position = new Vector3(NewUserHelp.mee.highlightobjects[_index].position.x, NewUserHelp.mee.highlightobjects[_index].position.y, -6f);

                NewUserHelp.mee.highlightobjects[_index2].position = new Vector3(NewUserHelp.mee.highlightobjects[_index2].position.x, NewUserHelp.mee.highlightobjects[_index2].position.y, -6f);
                break;
            // Shows messageObject[7] and slides the arrow along x by -3.5 with an unrotated frame.
            // It highlights row index 3, columns 0 to 3, and emphasises board[3, 3] (index 3) and
            // board[2, 3] (index 2).
            case 8:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[7].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                // A zero-length MoveTo with islocal true, used to place the message at local (0,
                // 7) rather than to animate it.
                iTween.MoveTo(NewUserHelp.mee.messageObject[7], iTween.Hash("x", 0, "y", 7, "time", 0, "islocal", true));
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(0.1f, -4.8f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                arrangeFrame(new Vector3(-5.07f, -3.53f, -2f), 0);
                LoopArrow("x", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[0, 3].piece.thisPiece.transform, gm.board[1, 3].piece.thisPiece.transform, gm.board[2, 3].piece.thisPiece.transform, gm.board[3, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                _index = 3;
                _index2 = 2;
                NewUserHelp.mee.bg2.SetActive(true);

                NewUserHelp.mee.highlightobjects[_index].position = new Vector3(NewUserHelp.mee.highlightobjects[_index].position.x, NewUserHelp.mee.highlightobjects[_index].position.y, -6f);

                NewUserHelp.mee.highlightobjects[_index2].position = new Vector3(NewUserHelp.mee.highlightobjects[_index2].position.x, NewUserHelp.mee.highlightobjects[_index2].position.y, -6f);

                break;
            // Shows messageObject[8] and highlights six pieces around cell 6,2. Index 3 is
            // board[6, 3] and index 2 is board[6, 2]; those two go to z -6.
            case 9:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[8].SetActive(true);
                NewUserHelp.mee.messageObject[8].transform.localPosition = new Vector3(0f, 7f);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(6.3f, -2.73f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[2];
                arrangeFrame(new Vector3(5f, -8.64f, -2f), 90);
                LoopArrow("y", string.Empty, -3.5f);

                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[6, 0].piece.thisPiece.transform, gm.board[6, 1].piece.thisPiece.transform, gm.board[6, 2].piece.thisPiece.transform, gm.board[6, 3].piece.thisPiece.transform, gm.board[5, 2].piece.thisPiece.transform, gm.board[7, 2].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                _index = 3;
                _index2 = 2;
                NewUserHelp.mee.bg2.SetActive(true);

                NewUserHelp.mee.highlightobjects[_index].position = new Vector3(NewUserHelp.mee.highlightobjects[_index].position.x, NewUserHelp.mee.highlightobjects[_index].position.y, -6f);
                NewUserHelp.mee.highlightobjects[_index2].position = new Vector3(NewUserHelp.mee.highlightobjects[_index2].position.x, NewUserHelp.mee.highlightobjects[_index2].position.y, -6f);
                break;
            // Shows messageObject[7] at local y 5. It highlights cells [3..6, 0] and emphasises
            // board[6, 0] (index 3) and board[5, 0] (index 2).
            case 10:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[7].SetActive(true);
                iTween.MoveTo(NewUserHelp.mee.messageObject[7], iTween.Hash("x", 0, "y", 5, "time", 0, "islocal", true));
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(7.9f, -12.1f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                arrangeFrame(new Vector3(2.44f, -11.02f, -2f), 0);
                // The slide is -3 here, shorter than the -3.5 most other x-sliding steps use.
                LoopArrow("x", string.Empty, -3f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[3, 0].piece.thisPiece.transform, gm.board[4, 0].piece.thisPiece.transform, gm.board[5, 0].piece.thisPiece.transform, gm.board[6, 0].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                _index = 3;
                _index2 = 2;
                NewUserHelp.mee.bg2.SetActive(true);

                NewUserHelp.mee.highlightobjects[_index].position = new Vector3(NewUserHelp.mee.highlightobjects[_index].position.x, NewUserHelp.mee.highlightobjects[_index].position.y, -6f);
                NewUserHelp.mee.highlightobjects[_index2].position = new Vector3(NewUserHelp.mee.highlightobjects[_index2].position.x, NewUserHelp.mee.highlightobjects[_index2].position.y, -6f);
                break;
            // Ends this sequence: messageObject[5] is shown with the OK button at world (0, -6,
            // -8), and the help flag is cleared.
            case 11:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[5].SetActive(true);
                iTween.MoveTo(NewUserHelp.mee.messageObject[5], iTween.Hash("x", 0, "y", 5, "time", 0, "islocal", true));
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.position = new Vector3(0f, -6f, -8f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;

                break;
            // Same pattern as cases 7 to 10, but _index is 5. That emphasises board[3, 3], the
            // sixth entry, together with board[3, 2] at index 2.
            case 12:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[9].SetActive(true);
                iTween.MoveTo(NewUserHelp.mee.messageObject[9], iTween.Hash("x", 0, "y", 7.27, "time", 0, "islocal", true));
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[0];
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(-1.07f, -8.38f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(-2.44f, -7.15f, -2f), 90);
                LoopArrow("y", string.Empty, 3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[1, 2].piece.thisPiece.transform, gm.board[2, 2].piece.thisPiece.transform, gm.board[3, 2].piece.thisPiece.transform, gm.board[4, 2].piece.thisPiece.transform, gm.board[5, 2].piece.thisPiece.transform, gm.board[3, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                _index = 5;
                _index2 = 2;
                NewUserHelp.mee.bg2.SetActive(true);

                NewUserHelp.mee.highlightobjects[_index].position = new Vector3(NewUserHelp.mee.highlightobjects[_index].position.x, NewUserHelp.mee.highlightobjects[_index].position.y, -6f);
                NewUserHelp.mee.highlightobjects[_index2].position = new Vector3(NewUserHelp.mee.highlightobjects[_index2].position.x, NewUserHelp.mee.highlightobjects[_index2].position.y, -6f);
                break;
            // Shows messageObject[11] and slides the arrow along x. Only two pieces are lifted to
            // z -3; bg2 stays off and no piece goes to -6.
            case 13:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[11].SetActive(true);
                iTween.MoveTo(NewUserHelp.mee.messageObject[11], iTween.Hash("x", 0, "y", 7, "time", 0, "islocal", true));
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                NewUserHelp.mee.arrowdirection.transform.position = new Vector3(0.8f, -6.1f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(-5f, -4.8f, -2f), 0);
                LoopArrow("x", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[3, 2].piece.thisPiece.transform, gm.board[2, 2].piece.thisPiece.transform };

                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                }
                break;
            // Clears the overlay's background and, 2.5 s later, shows the next help through
            // Level3help. CurrenthelpNumber stays 14 until Level3help sets it to 100.
            case 14:
                CloseAllMessages();
                gm.transparentBg.SetActive(false);
                Invoke("Level3help", 2.5f);
                break;

            // Shows messageObject[14], lifts the single piece at 3,4 and places the OK button,
            // then ends the sequence.
            case 16:
                CloseAllMessages();

                NewUserHelp.mee.messageObject[14].SetActive(true);
                iTween.MoveTo(NewUserHelp.mee.messageObject[14], iTween.Hash("x", 0, "y", 3, "time", 0, "islocal", true));
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.highlightobjects = new Transform[] { gm.board[3, 4].piece.thisPiece.transform};

                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                }
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-43.4f, -11.3f, -4f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;

            // Ends the sequence with messageObject[17] and the OK button at a fixed world
            // position, with no highlighted pieces.
            case 17:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[17].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.position = new Vector3(6.4f, 1.1f, -8f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;

            // Highlights both the piece and the back panel of cell 3,4, then ends the sequence.
            case 18:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[18].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[3, 4].piece.thisPiece.transform, gm.board[3, 4].panel.backPanel.transform };
                NewUserHelp.mee.highlightobjects[0].position = new Vector3(NewUserHelp.mee.highlightobjects[0].position.x, NewUserHelp.mee.highlightobjects[0].position.y, -3f);
                // Both x and y are read from entry 0, so the back panel ends up at the piece's x
                // and y, not its own, at z -3.
                NewUserHelp.mee.highlightobjects[1].position = new Vector3(NewUserHelp.mee.highlightobjects[0].position.x, NewUserHelp.mee.highlightobjects[0].position.y, -3f);
                NewUserHelp.mee.okbtn.transform.position = new Vector3(0.354f, 2.36f, -8f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;
            // Highlights the front panel of cell 3,4. Because it goes into highlightobjects, the
            // next call's reset returns it to z 0.
            case 19:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[15].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[3, 4].panel.frontPanel.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                NewUserHelp.mee.okbtn.transform.position = new Vector3(0.354f, 2.36f, -8f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;
            // Shows messageObject[16] and ends the sequence.
            case 20:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[16].SetActive(true);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                // The front panel is moved to z -3 without being added to highlightobjects. The
                // next call's reset walks the previous step's array, so it does not move this
                // panel back.
                Transform t = gm.board[3, 4].panel.frontPanel.transform;
                t.position = new Vector3(t.position.x, t.position.y, -3f);

                NewUserHelp.mee.okbtn.transform.position = new Vector3(0.354f, 2.36f, -8f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;
            // Shows messageObject[5] and uses LeanTween to move Moparent and this button to fixed
            // world positions. It builds no new highlight array.
            case 24:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[5].SetActive(true);
                LeanTween.move(Moparent, new Vector3(-0.2782421f, 1.69f, -5.721752f), 0.3f);
                LeanTween.move(gameObject, new Vector3(-0.178f, -5.255f, gameObject.transform.position.z), 0.2f);
                // Reuses the array from the previous step, which the reset above has just put at z
                // 0, and sets it to z -2 instead. Missing entries are skipped.
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -2f);
                    }
                }

                break;

            // Shows message_Go[0] and the OK button in local space but does not end the sequence.
            // 26 is not one of okBtnClickEvent's last steps, so the next click moves on to 27.
            case 26:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[0];
                NewUserHelp.mee.message_Go[0].SetActive(true);
                NewUserHelp.mee.message_Go[0].transform.localPosition = new Vector3(-42f, 0f, 0f);
                iTween.ScaleTo(NewUserHelp.mee.message_Go[0].gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-38f, -4f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                break;

            // Shows message_Go[1] near the top of the board and frames column 1, rows 3 to 6, with
            // the arrow sliding along y by -3.5.
            case 27:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[1];
                NewUserHelp.mee.message_Go[1].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0.15f, 9.64f, -5.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(-7.5f, .2f, -2f), 90);
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-46.5f, 3.9f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[1, 4].piece.thisPiece.transform, gm.board[1, 5].piece.thisPiece.transform, gm.board[1, 6].piece.thisPiece.transform, gm.board[1, 3].piece.thisPiece.transform };

                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;
            // Same layout as case 27 for column 2. The frame x moves from -7.5 to -5 and the
            // arrow's local x from -46.5 to -44 to follow the next column.
            case 28:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[10];
                NewUserHelp.mee.message_Go[10].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0.15f, 9.64f, -5.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(-5f, .2f, -2f), 90);
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-44f, 3.9f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[2, 4].piece.thisPiece.transform, gm.board[2, 5].piece.thisPiece.transform, gm.board[2, 6].piece.thisPiece.transform, gm.board[2, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;
            // Same layout again for column 4, with frame x 0 and arrow local x -40.
            case 29:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[11];
                NewUserHelp.mee.message_Go[11].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0.15f, 9.64f, -5.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(0, .2f, -2f), 90);
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-40f, 3.9f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[4, 4].piece.thisPiece.transform, gm.board[4, 5].piece.thisPiece.transform, gm.board[4, 6].piece.thisPiece.transform, gm.board[4, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;
            // Shows message_Go[2] and switches to an unrotated frame with an x-sliding arrow to
            // highlight row index 3, columns 1 to 4.
            case 30:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[2];
                NewUserHelp.mee.message_Go[2].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0.15f, 9.64f, -5.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(-2.75f, -2.21f, -2f), 0);
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-39.2f, -3.64f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("x", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[4, 3].piece.thisPiece.transform, gm.board[3, 3].piece.thisPiece.transform, gm.board[2, 3].piece.thisPiece.transform, gm.board[1, 3].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;

            // Ends this sequence with message_Go[3]. Its scale-up starts 0.1 s late; the OK
            // button's scale-up starts at once.
            case 31:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[3];
                NewUserHelp.mee.message_Go[3].SetActive(true);
                NewUserHelp.mee.message_Go[3].transform.localPosition = new Vector3(-42f, 0f, 0f);
                iTween.ScaleTo(NewUserHelp.mee.message_Go[3].gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1, "delay", 0.1f));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-38f, -4f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;
                TargetBoard.IsHelpShowing = false;
                break;

            // Cases 33 to 36 share one layout: each shows one entry of message_Go, 4 to 7, at
            // local (-42, 0, 0) with the OK button below it, and each ends the sequence.
            case 33:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[4];
                NewUserHelp.mee.messagebox.SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42f, 0f, 0f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-38f, -4f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;
                TargetBoard.IsHelpShowing = false;
                break;

            case 34:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[5];
                NewUserHelp.mee.messagebox.SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42f, 0f, 0f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-38f, -4f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;
                TargetBoard.IsHelpShowing = false;
                break;

            case 35:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[6];
                NewUserHelp.mee.messagebox.SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42f, 0f, 0f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-38f, -4f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;
                TargetBoard.IsHelpShowing = false;
                break;

            case 36:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[7];
                NewUserHelp.mee.messagebox.SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42f, 0f, 0f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.okbtn.transform.localPosition = new Vector3(-38f, -4f, -1f);
                iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;

            // Shows message_Go[8] with a y-sliding arrow and frames two pieces of column 1.
            case 38:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[8];
                NewUserHelp.mee.message_Go[8].SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42.1f, -5.2f, -5.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(-7.45f, .3f, -2f), 90);
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-46.2f, 4f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[1, 6].piece.thisPiece.transform, gm.board[1, 5].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;
            // Also uses message_Go[8], with its own message, frame and arrow positions. Only an
            // exact CurrenthelpNumber of 391 selects it, since incrementing from 39 gives 40.
            case 391:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[8];
                NewUserHelp.mee.message_Go[8].SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42.35f, 2.8f, -1.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(0, -7.3f, -2f), 90);

                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-39f, -3f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[4, 3].piece.thisPiece.transform, gm.board[4, 2].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;
            // Shows message_Go[8] once more, with an unrotated frame and an x-sliding arrow over
            // cells 6,0 and 7,0.
            case 39:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[8];
                NewUserHelp.mee.message_Go[8].SetActive(true);
                NewUserHelp.mee.messagebox.transform.localPosition = new Vector3(-42.35f, -2.8f, -1.721752f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                arrangeFrame(new Vector3(4.93f, -9.7f, -2f), 0);

                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-30f, -9.5f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("x", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[6, 0].piece.thisPiece.transform, gm.board[7, 0].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                }
                break;
            // Ends the sequence without showing a message. It clears messagebox and hides the
            // background in the same call.
            case 40:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                gm.transparentBg.SetActive(false);
                NewUserHelp.CurrenthelpNumber = 100;
                TargetBoard.IsHelpShowing = false;
                break;

            // Shows messageObject[2] with a y-sliding arrow and frames five pieces around columns
            // 6 and 7.
            case 42:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[2].SetActive(true);
                NewUserHelp.mee.messageObject[2].transform.localPosition = new Vector3(0f, 1.91f);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-46.8f, 7.8f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(-5f, 1.5f, -2f), 90);
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[2];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[1, 6].piece.thisPiece.transform, gm.board[2, 7].piece.thisPiece.transform, gm.board[3, 6].piece.thisPiece.transform, gm.board[4, 6].piece.thisPiece.transform, gm.board[2, 6].piece.thisPiece.transform };
                // Disabling this piece's BoxCollider means it no longer receives mouse or raycast
                // input while the help is up. Nothing in this class turns the collider back on.
                gm.board[1, 6].piece.thisPiece.gameObject.GetComponent<BoxCollider>().enabled = false;
                // With five entries, index 1 is board[2, 7] and index 4 is board[2, 6], so those
                // two go to z -6 and the rest stay at -3.
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                        if (i == 1 || i == 4)
                        {
                            NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -6f);
                        }
                    }
                }
                break;
            // Shows messageObject[7] at local y 0.8 and frames four pieces of column 5. Index 1,
            // board[2, 5], is the one pushed to z -6.
            case 43:
                CloseAllMessages();
                NewUserHelp.mee.messageObject[7].SetActive(true);
                NewUserHelp.mee.messageObject[7].transform.localPosition = new Vector3(0f, 0.8f);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-46.8f, 4.3f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(-5f, -1.23f, -2f), 90);
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[2];
                LoopArrow("y", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[1, 5].piece.thisPiece.transform, gm.board[2, 5].piece.thisPiece.transform, gm.board[3, 5].piece.thisPiece.transform, gm.board[2, 6].piece.thisPiece.transform };

                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                        if (i == 1 || i == 4)
                        {
                            NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -6f);
                        }
                    }
                }
                break;
            // Shows message_Go[9] and slides the arrow along x in the positive direction using
            // arrowsTexture[1]. It frames five pieces of rows 6 and 7.
            case 44:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                NewUserHelp.mee.messagebox = NewUserHelp.mee.message_Go[9];
                NewUserHelp.mee.message_Go[9].SetActive(true);
                NewUserHelp.mee.messagebox.transform.position = new Vector3(0f, 4.3f, -1.7f);
                iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-39f, -7.2f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(4.74f, -6.06f, -2f), 0);
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[1];
                LoopArrow("x", string.Empty, 3.5f);

                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[7, 1].piece.thisPiece.transform, gm.board[7, 2].piece.thisPiece.transform, gm.board[7, 3].piece.thisPiece.transform, gm.board[7, 0].piece.thisPiece.transform, gm.board[6, 2].piece.thisPiece.transform };
                // As in case 42, one highlighted piece, here board[7, 3], has its BoxCollider
                // turned off and this class never turns it back on.
                gm.board[7, 3].piece.thisPiece.gameObject.GetComponent<BoxCollider>().enabled = false;
                // Index 1 is board[7, 2] and index 4 is board[6, 2], so these two are pushed to z
                // -6.
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);

                        if (i == 1 || i == 4)
                        {
                            NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -6f);
                        }
                    }
                }
                break;
            // Replaces step 44's message_Go[9] with messageObject[7] and highlights cells 4 to 7
            // of column 0.
            case 45:
                CloseAllMessages();
                // message_Go[9] has to be hidden by hand because CloseAllMessages only walks
                // messageObject.
                NewUserHelp.mee.message_Go[9].SetActive(false);

                CloseAllMessages();
                NewUserHelp.mee.messageObject[7].SetActive(true);
                NewUserHelp.mee.messageObject[7].transform.localPosition = new Vector3(0f, 4.3f);
                iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
                NewUserHelp.mee.arrowdirection.transform.localPosition = new Vector3(-34.74f, -9.1f, -8.893459f);
                iTween.ScaleTo(NewUserHelp.mee.arrowdirection.gameObject, iTween.Hash("Scale", Vector3.one * 0.8f, "time", 1));
                arrangeFrame(new Vector3(5.05f, -10.95f, -2f), 0);
                NewUserHelp.mee.arrowdirection.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.arrowsTexture[3];
                LoopArrow("x", string.Empty, -3.5f);
                NewUserHelp.mee.highlightobjects = new Transform[]        { gm.board[4, 0].piece.thisPiece.transform, gm.board[5, 0].piece.thisPiece.transform, gm.board[7, 0].piece.thisPiece.transform, gm.board[6, 0].piece.thisPiece.transform };
                for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++)
                {
                    if (NewUserHelp.mee.highlightobjects[i])
                    {
                        NewUserHelp.mee.highlightobjects[i].position = new Vector3(NewUserHelp.mee.highlightobjects[i].position.x, NewUserHelp.mee.highlightobjects[i].position.y, -3f);
                    }
                }
                break;

            // Ends the sequence with no message, in the same way as case 40.
            case 46:
                CloseAllMessages();
                NewUserHelp.mee.messagebox = null;
                gm.transparentBg.SetActive(false);
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;
            // Resting state: hides every message and the background, keeps the number at 100 and
            // clears the help flag. Any click made after a sequence has ended lands here.
            case 100:
                CloseAllMessages();
                gm.transparentBg.SetActive(false);
                NewUserHelp.CurrenthelpNumber = 100;

                TargetBoard.IsHelpShowing = false;
                break;
        }
    }

    /// <summary>
    /// Run through Invoke 2.5 s after case 14. It turns transparentBg back on, shows
    /// messageObject[10] with the OK button and sets the number to 100. It does not change
    /// TargetBoard.IsHelpShowing.
    /// </summary>
    void Level3help()
    {
        gm.transparentBg.SetActive(true);
        CloseAllMessages();
        NewUserHelp.mee.messageObject[10].SetActive(true);

        iTween.MoveTo(NewUserHelp.mee.messageObject[10], iTween.Hash("x", 0, "y", 5, "time", 0, "islocal", true));
        iTween.ScaleTo(Moparent, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
        NewUserHelp.mee.okbtn.transform.position = new Vector3(0f, -6f, -8f);
        iTween.ScaleTo(NewUserHelp.mee.okbtn, iTween.Hash("Scale", Vector3.one * 2.5f, "time", 1));
        NewUserHelp.CurrenthelpNumber = 100;
    }
    /// <summary>
    /// iTween.Stop cancels every iTween tween running on the arrow, including a scale-up still in
    /// progress, then fades the arrow to alpha 0.3 at once. A LoopIT coroutine still in its 1 s
    /// wait is not stopped and starts its loop afterwards.
    /// </summary>
    void stopArrowLoop()
    {
        iTween.Stop(NewUserHelp.mee.arrowdirection);
        iTween.FadeTo(NewUserHelp.mee.arrowdirection, iTween.Hash("a", .3f, "time", 0));
    }

    /// <summary>
    /// Starts the arrow's looping slide as a coroutine on this component, so it stops if this
    /// object is disabled or destroyed. The second axis and offset are optional.
    /// </summary>
    public void LoopArrow(string direction, string direction2 = "", float val = 0, float val2 = 0)
    { StartCoroutine(LoopIT(direction, direction2, val, val2)); }

    /// <summary>
    /// Waits, then starts an endless linear MoveBy on the arrow. Every call in this class passes
    /// string.Empty for direction2, so they take the single-axis branch.
    /// </summary>
    IEnumerator LoopIT(string direction, string direction2 = "", float val = 0, float val2 = 0)
    {
        // The 1 s wait matches the 1 s scale-up the callers start on the arrow, so the slide
        // begins once the arrow is fully grown.
        yield return new WaitForSeconds(1);
        if (direction2 != string.Empty)
        {
            // Moves on two axes at once, each by its own offset, in every one-second cycle.
            iTween.MoveBy(NewUserHelp.mee.arrowdirection, iTween.Hash(direction, val, direction2, val2, "time", 1, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear));

        }
        else
        {
            // With LoopType.loop, iTween replays the move from the start each cycle. Example:
            // LoopArrow("y", string.Empty, 3.5f) slides the arrow 3.5 units on y over 1 s, snaps
            // it back and repeats until stopArrowLoop runs.
            iTween.MoveBy(NewUserHelp.mee.arrowdirection, iTween.Hash(direction, val, "time", 1, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear));
            // The arrow's alpha is also looped toward 0.3 while it slides.
            iTween.FadeTo(NewUserHelp.mee.arrowdirection, iTween.Hash(direction, val, "a", 0.3f, "loopType", iTween.LoopType.loop, "easeType", iTween.EaseType.linear));
        }
    }
    /// <summary>
    /// Shows the highlight frame at a world position and turns it about z by rot degrees; the
    /// default 0 leaves it unrotated. Callers pass 90 for the frames placed along y-sliding arrows
    /// and 0 for most of the x-sliding ones.
    /// </summary>
    void arrangeFrame(Vector3 Pos, int rot = 0)
    {
        NewUserHelp.mee.frame1.SetActive(true);
        NewUserHelp.mee.frame1.transform.position = Pos;
        NewUserHelp.mee.frame1.transform.rotation = Quaternion.Euler(new Vector3(0, 0, rot));
    }
}
