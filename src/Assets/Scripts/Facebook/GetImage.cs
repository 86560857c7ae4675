/*
 * Holds one friend entry's name, picture URL, ID and selection flags, and puts its picture on
 * FriendImg either by downloading it or from the FBMainMenu.friendImages cache.
 */
using UnityEngine;
using System.Collections;

public class GetImage : MonoBehaviour {
	
	public UnityEngine.TextMesh NameText;
	
	[HideInInspector]
	public string ImageURL;
	[HideInInspector]
	public string Name;
	
	[HideInInspector]
	public bool IsAnInvite;
	[HideInInspector]
	public bool IsSelected;
	[HideInInspector]
	public string ID;
	[HideInInspector]
	public bool IsExistedInAll;
		
	public UnityEngine.Texture Image;
	public UnityEngine.Renderer FriendImg;
	
	public System.Collections.IEnumerator LoadPictureEnumerator ()
	{
		SetDefaults ();
		WWW www = new WWW(ImageURL);
		yield return www;
		FriendImg.material.mainTexture = www.texture;
		// Caches the downloaded texture by friend ID so SetProfilePicture can reuse it; an ID that
		// is already cached keeps its first texture.
		if (!FBMainMenu.friendImages.ContainsKey (ID)) {
			FBMainMenu.friendImages.Add (ID, www.texture);
		}
	}
	
	public void SetProfilePicture ()
	{
		SetDefaults ();
		
		Texture TempTex = new Texture ();
		if (FBMainMenu.friendImages.TryGetValue (ID, out TempTex)) {
			FriendImg.material.mainTexture = TempTex;
		}
	}
	
	public void SetDefaults ()
	{
		// Names longer than 8 characters are cut to their first 8, so a 10-character name shows 8.
		NameText.text = Name.Length > 8 ? Name.Substring (0, 8) : Name;
	}
}
