/*
 * Puts a promotional image on this object's renderer, taken from the texture cached on
 * GameConfigs2015 or downloaded from its DownLoadFreegameImg address, and opens
 * DownLoadFreegameData when the object is clicked.
 */
using UnityEngine;
using System.Collections;

public class DownloadFreeGame : MonoBehaviour {
	void Awake () {
		if (GameConfigs2015.mee && GameConfigs2015.FreeDownloaadGamePic != null) {
			this.transform.GetComponent<Renderer> ().material.mainTexture = GameConfigs2015.FreeDownloaadGamePic;
		} else {
			StartCoroutine (LoadImage ());
		}

		if(GameConfigs2015.mee)
		{
			StartCoroutine (LoadImage ());
		}
	}
	
	void Start () {
	}

	IEnumerator LoadImage() {
		
		WWW forImage = new WWW (GameConfigs2015.DownLoadFreegameImg);
		// Waits until the request completes; on an error the current texture is kept.
		yield return forImage;
		if(forImage !=null && forImage.error ==null && this.transform.GetComponent<Renderer> ())
		this.transform.GetComponent<Renderer> ().material.mainTexture =  forImage.texture;
	}
	
	void OnMouseDown()
	{
		Application.OpenURL(GameConfigs2015.DownLoadFreegameData);
	}
}
