using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System.Xml;

// The game's config (Resources/gameconfigs.xml), the async loader, toasts, page actions and the back key.
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public XmlDocument xmlDoc;

	public static string MENU_page = "menu";
	public static string LEVELCOMPLETE_page = "levelcomplete";
	public static string NoAdsDone = "NoAdsDone";
	public static string gamePackageID;
	public static float LcAdDelay;
	public static int currentLevelNumberU5;
	public static int AddColorCakes;
	public static bool IsFBLoggedIn, IsSubscribePopupOpened, ismoreGamesShowing;

	public List<int> pastryFactsInThisLevels = new List<int>();
	public List<int> ratingPopupInThisLevels = new List<int>();
	public GameObject updatePopup, newExitObjectU5, asyncLoader;
	const int versionCode = 68;
	string promoCode;

	void Awake()
	{
		if (mee) { Destroy(gameObject); return; }
		mee = this;
		DontDestroyOnLoad(gameObject);
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml((Resources.Load("gameconfigs") as TextAsset).text);
		gamePackageID = attr("gameconfigs/package", "id");
		LcAdDelay = float.Parse(attr("gameconfigs/lcAdDelay", "seconds"), System.Globalization.CultureInfo.InvariantCulture);
		pastryFactsInThisLevels = levels(attr("gameconfigs/pastryFacts", "levels"));
		ratingPopupInThisLevels = levels(attr("gameconfigs/ratingPopup", "levels"));
		asyncLoader.SetActive(false);
	}

	void Start()
	{
		if (ExitPage.Obj) newExitObjectU5 = ExitPage.Obj.gameObject;
	}

	string attr(string path, string name)
	{
		XmlNode n = xmlDoc.SelectSingleNode(path);
		return (n == null || n.Attributes[name] == null) ? null : n.Attributes[name].Value;
	}

	static List<int> levels(string csv)
	{
		List<int> l = new List<int>();
		if (!string.IsNullOrEmpty(csv))
			foreach (string s in csv.Split(',')) l.Add(int.Parse(s.Trim()));
		return l;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && newExitObjectU5)
		{
			if (!ismoreGamesShowing) {
				newExitObjectU5.SendMessage("showNewExitU5");
				ismoreGamesShowing = ExitPage.Obj.newExitBG.activeSelf;
			} else {
				ismoreGamesShowing = false;
				newExitObjectU5.SendMessage("hideNewExitU5");
			}
		}
	}

	public void showAsyncLoader()
	{
		asyncLoader.SetActive(true);
	}

	void OnLevelWasLoaded(int level)
	{
		asyncLoader.SetActive(false);
	}

	public void jarToast(string msg)
	{
		Debug.Log("Toast: " + msg);
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
			ajc.CallStatic("showToast", msg);
		}
	}

	public void sendGmailFeebBack(string subject, string body)
	{
		Application.OpenURL("mailto:" + attr("gameconfigs/feedback", "mail") + "?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body));
	}

	// asks the player for a code; the device dialog answers to OnPromoCode
	public void usePromoCode(string message, string code)
	{
		promoCode = code;
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
			ajc.CallStatic("showPromoDialog", gameObject.name, "OnPromoCode", message);
		}
	}

	void OnPromoCode(string entered)
	{
		if (entered != promoCode || PlayerPrefs.GetInt("Promo_" + promoCode) == 1) {
			jarToast("Invalid promo code");
			return;
		}
		PlayerPrefs.SetInt("Promo_" + promoCode, 1);
		StoreManager.AddCoins(275);
		jarToast("Promo code accepted: 275 coins added");
	}

	// the config's actions for a page, at this level
	public void runActions(string page, int level)
	{
		currentLevelNumberU5 = level;
		foreach (XmlNode a in xmlDoc.SelectNodes("gameconfigs/actions/action[@page='" + page + "']"))
		{
			if (a.Attributes["levels"] != null && !levels(a.Attributes["levels"].Value).Contains(level)) continue;
			switch (a.Attributes["type"].Value)
			{
			case "update":
				if (int.Parse(a.Attributes["version"].Value) > versionCode && updatePopup) updatePopup.SetActive(true);
				break;
			case "ad":
				if (PlayerPrefs.GetString(NoAdsDone) != "true" && Advertisement.IsReady())
					Advertisement.Show(null, new ShowOptions { resultCallback = r => Debug.Log("LC ad: " + r) });
				break;
			}
		}
	}
}
