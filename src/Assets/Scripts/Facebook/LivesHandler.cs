/*
 * Toggles the requests popup's action button between send and accept. Start stores this button's
 * renderer, its original texture and the accept texture in statics. SetTexture, called by
 * TabSelector on a tab switch, then picks the texture by FBMainMenu.ActiveRequestsList.
 */
using UnityEngine;

public class LivesHandler : MonoBehaviour {

	public Texture AcceptTexture;	
	public static Texture[] SendAcceptTexture;	
	public static Renderer CurrentObj;
	public static GameObject BtnTex;

	// Use this for initialization
	void  Start (){
		if(GameObject.Find("BtnText"))
		{
			BtnTex = GameObject.Find("BtnText");
			BtnTex.GetComponent<TextMesh>().text = "Send";
		}
		
		CurrentObj = transform.GetComponent<Renderer>();
		SendAcceptTexture = new Texture[]{ GetComponent<Renderer>().material.mainTexture, AcceptTexture };
	}

	void  OnMouseUpAsButton (){
		FindObjectOfType<FBMainMenu>().SendOrAcceptLives();
	}
	
	public static void SetTexture ()
	{
		// Index 0 shows the original texture and 1 shows AcceptTexture; these are the only two
		// entries.
		CurrentObj.material.mainTexture = SendAcceptTexture[FBMainMenu.ActiveRequestsList];
		
		if (BtnTex.GetComponent<TextMesh>().text == "Send") {
			BtnTex.GetComponent<TextMesh>().text = "Accept";
		} else {
			BtnTex.GetComponent<TextMesh>().text = "Send";
		}
	}
}
