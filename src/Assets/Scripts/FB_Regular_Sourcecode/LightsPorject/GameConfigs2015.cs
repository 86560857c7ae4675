using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Parse;

// More games, the free-download game and the Parse counters, from Resources/gameconfigs.xml.
public class GameConfigs2015 : MonoBehaviour {

	public static GameConfigs2015 mee;
	public bool GotUnlimitedLives;

	public static string[] allMoregamesImgData = new string[0];
	public static List<string> MoreFunGamesImg = new List<string>();
	public static List<string> MoreFunGamesUrl = new List<string>();
	public static Dictionary<string, Texture> MoreGameImagesFun = new Dictionary<string, Texture>();
	public static string DownLoadFreegameImg, DownLoadFreegameData;
	public static Texture2D FreeDownloaadGamePic;
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;
	public static ParseObject myQuits, myLL, myLCs, myOthers, myPurchases;

	void Awake()
	{
		if (mee) { Destroy(gameObject); return; }
		mee = this;
		DontDestroyOnLoad(gameObject);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml((Resources.Load("gameconfigs") as TextAsset).text);

		XmlNodeList games = doc.SelectNodes("gameconfigs/moregames/game");
		allMoregamesImgData = new string[games.Count];
		MoreFunGamesImg.Clear();
		MoreFunGamesUrl.Clear();
		for (int i = 0; i < games.Count; i++)
		{
			allMoregamesImgData[i] = games[i].Attributes["img"].Value;
			MoreGameImagesFun[allMoregamesImgData[i]] = null;
			if (i < 5) {
				MoreFunGamesImg.Add(allMoregamesImgData[i]);
				MoreFunGamesUrl.Add(games[i].Attributes["url"].Value);
			}
		}
		XmlNode free = doc.SelectSingleNode("gameconfigs/freegame");
		DownLoadFreegameImg = free.Attributes["img"].Value;
		DownLoadFreegameData = free.Attributes["url"].Value;

		XmlAttributeCollection ids = doc.SelectSingleNode("gameconfigs/parseCounters").Attributes;
		myQuits = counter("Quits", ids["quits"].Value);
		myLL = counter("LL", ids["ll"].Value);
		myLCs = counter("LCs", ids["lcs"].Value);
		myOthers = counter("Others", ids["others"].Value);
		myPurchases = counter("Purchases", ids["purchases"].Value);

		string since = PlayerPrefs.GetString(StoreManager.PURCHASE_UNLIMITEDLIVES, string.Empty);
		GotUnlimitedLives = since != string.Empty && (DateTime.Now - DateTime.Parse(since)).TotalHours < PlayerPrefs.GetFloat("Limit");
	}

	static ParseObject counter(string className, string objectId)
	{
		ParseObject o = new ParseObject(className);
		o.ObjectId = objectId;
		return o;
	}

	void Start()
	{
		StartCoroutine(loadImages());
	}

	IEnumerator loadImages()
	{
		WWW w = new WWW(DownLoadFreegameImg);
		yield return w;
		if (w.error == null) FreeDownloaadGamePic = w.texture;
		foreach (string url in allMoregamesImgData)
		{
			w = new WWW(url);
			yield return w;
			if (w.error == null) MoreGameImagesFun[url] = w.texture;
		}
	}

	// free lives page: download the promoted game, then claim 5 lives once
	public static void downLoadNewGame()
	{
		PlayerPrefs.SetInt("FreeGameDownloaded", 1);
		Application.OpenURL(DownLoadFreegameData);
	}

	public static void cliamNow()
	{
		if (PlayerPrefs.GetInt("FreeGameDownloaded") == 1 && PlayerPrefs.GetInt("FreeLivesClaimed") == 0)
		{
			PlayerPrefs.SetInt("FreeLivesClaimed", 1);
			CountTimer.Instance.AddLives(5);
			gameConfigs.mee.jarToast("You got 5 free lives");
		}
		TargetBoard.obj.HideFreeLivesPage();
	}
}
