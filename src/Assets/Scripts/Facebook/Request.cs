/*
 * Holds one lives request row's labels, picture, user and request IDs, and its selection and
 * send-list flags.
 */
using UnityEngine;

public class Request : MonoBehaviour {
	
	public UnityEngine.TextMesh NameText ;
	public UnityEngine.TextMesh InfoText ;
	
	[HideInInspector]
	public bool IsSelected;
	[HideInInspector]
	public bool IsExistedToSent;
	public string UserID;
	public string RequestID;
	
	public UnityEngine.Renderer ProfilePic;

	// Use this for initialization
	void  Start (){
	}
}
