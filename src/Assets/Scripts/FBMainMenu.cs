using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using System.Security;
using System.Security.Cryptography;
using System.IO;
using System.Net;
using System.Threading;
using Facebook.MiniJSON;
using Facebook;
using Parse;
using System.Collections;

public class FBMainMenu : MonoBehaviour
{
	public delegate void LoggedIn(bool loggedIn);
	public static event LoggedIn LoggedInEvent;
	public delegate void SelectFriend(bool isSelected);
	public static event SelectFriend SelectFriendEvent;
	public delegate void Popup();
	public static event Popup PopupEvent;
	public static event Popup RequestPopupEvent;
	public static event Popup ClosePopupEvent;
	public static event Popup CloseRequestPopupEvent;
	private string GAME_URL = "http://games.example/pastrymania/fb";
	public const string GAME_NAME = "Pastry Mania";
	public const string GAME_CAPTION = "Pastry Mania";
	public const string GAME_ICON_URL = "";
	public UnityEngine.GameObject FriendPrefab; 
	public UnityEngine.GameObject FriendRequestPrefab;
	public string LifeObjectID;
	public TextMesh ScoreTextMesh;
	public static List<FriendsDetails> InvitableFriends;
	public static List<FriendsDetails> PlayingFriends;
	public static List<string> InvitionIds;
	public static List<string> AskLifeIds;
	public static List<string> SendLifeIds;
	public static List<string> AcceptLifeIds;
	public static List<string> RemovedRequestIDS;

	public static List<string> SendRequestIds;
	public static List<string> AcceptRequestIds;
	public static List<string> AppFriendIds;

	public static bool IsInstantiatedFriendsListPopup = false;
	public UnityEngine.GameObject FriendsListPopup;
	public static int ActiveFriendsList;
	public static int ActiveRequestsList;
	public static bool IsFBPopupOpened = false;
	public UnityEngine.GameObject RequestListPopupPrefab;
	public UnityEngine.GameObject RequestPopup;
	public Texture DummyTex;
	public string ObjectName;
	public static bool IsInternetON;

	private bool haveUserPicture = false;
	private float tournamentLength;
	private int mainMenuLevel = 0;
	private string popupMessage;
	private float popupTime;
	private float popupDuration;
	private List<RequestData> requestsDetails;
	private float currentNormalY = 0;
	private float currentInviteY = 0;
	private static Thread thread;

	private delegate void LoadPictureCallback (Texture texture);

	public static bool IsShareOnLoggedIn;
	public static bool OpenPopupOnLoggedIn;
	public UnityEngine.GameObject[] ScrollAreas;
	public static bool ShoouldShowScores = false;
	private enum LoadingState
	{
		WAITING_FOR_INIT,
		WAITING_FOR_INITIAL_PLAYER_DATA,
		DONE
	}

	private LoadingState loadingState = LoadingState.WAITING_FOR_INIT;

	private static FBMainMenu _instance;

	/// <summary>
	/// Returns the object in the scene if there is one, otherwise creates a host that survives
	/// scene loads.
	/// </summary>
	public static FBMainMenu Instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType<FBMainMenu> ();
			}
			if (!_instance) {
				_instance = new GameObject ().AddComponent<FBMainMenu> ();
				_instance.gameObject.AddComponent<DontDestroy> ();
			}
			return _instance;
		}
	}

	private bool isExitPageShown;
	private Vector2 scrollPosition = Vector2.zero;
	private int tournamentWidth = 512;
	private Vector2 mouseLastPos;
	private bool mouseDragging;
	private Vector2 buttonPos;

	public int NoOfRequests {
		get {
			if (requestsDetails == null) {
				requestsDetails = new List<RequestData> ();
			}
			// Once a request list has been received, removed requests are subtracted as well as
			// invites. Example: 6 requests, 2 removed and 1 invite gives 3.
			if (!string.IsNullOrEmpty (recentFBRequestsResult)) {
				return RemoveIDsCount ();
			} else {
				int count = requestsDetails.Count;
				foreach (RequestData req in requestsDetails) {
					if (req.AskingFor.Contains ("Invite")) {
						count--;
					}
				}
				return count;
			}
		}
	}
	/// <summary>
	/// Counts the requests to hide, meaning those already sent for deletion plus invites, and
	/// returns what is left. Needs RemovedRequestIDS set by setDefaults.
	/// </summary>
	public int RemoveIDsCount()
	{
		int count = 0;
		for(int i=0;i<requestsDetails.Count;i++)
		{
			if(RemovedRequestIDS.Contains(requestsDetails[i].RequestID))
			{
				count++;
			}
		}
		foreach (RequestData req in requestsDetails) {
			Debug.Log ("request data : " + req.AskingFor);
			if (req.AskingFor.Contains ("Invite")) {
				count++;
			}
		}
		return requestsDetails.Count - count;
	}

	public void WhatsappShare(string info,string url)
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass ("com.bribevia.moregames.webViewClass")){
			ajc.CallStatic("WhatsAppShare",info+"\n"+url);
		}
	}
	public void TwitterShare(string info,string url)
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass ("com.bribevia.moregames.webViewClass")){
			ajc.CallStatic("shareTwitter",info+"\n"+url);
		}
	}
	public void FBMessangerShare(string info,string url)
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass ("com.bribevia.moregames.webViewClass")){
			ajc.CallStatic("shareFBMessenger",info+"\n"+url);
		}
	}
	
	public static Dictionary<String,String> PlayerNames = new Dictionary<string,String>();

	/// <summary>
	/// setDefaults runs before FB.Init so the static lists exist before any Facebook callback uses
	/// them.
	/// </summary>
	void Awake ()
	{	
		Util.Log ("Awake");
		setDefaults ();
        
        // The object outlives scene loads, so the static lists and the cached pictures persist
        // across levels.
        DontDestroyOnLoad(this.gameObject);
		FB.Init (SetInit, OnHideUnity);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler (Completed);
		IsInternetON = HasInternetConnection ();
	}

	/// <summary>
	/// Subscriptions to the static events are paired with removals, so handlers do not outlive this
	/// object. Removing a handler that is not subscribed has no effect.
	/// </summary>
	void OnEnable ()
	{
		FBLoginButton.LoginEvent += LoginEventHandler;
		AskLives.AskLifeEvent += AskLifeEventHandler;
	}

	void OnDisable ()
	{
		FBLoginButton.LoginEvent -= LoginEventHandler;
		AskLives.AskLifeEvent -= AskLifeEventHandler;
	}

	void OnDestroy ()
	{
		FBLoginButton.LoginEvent -= LoginEventHandler;
		AskLives.AskLifeEvent -= AskLifeEventHandler;
	}

	/// <summary>
	/// A single request fetches the profile and up to 30 friends and 30 invitable friends, each
	/// with a 128x128 picture.
	/// </summary>
	string meQueryString = "/v2.0/me?fields=id,first_name,friends.limit(30).fields(first_name,id,picture.width(128).height(128)),invitable_friends.limit(30).fields(first_name,id,picture.width(128).height(128),devices)";

	Dictionary<string,string> formData = new Dictionary<string,string>();

	static List<object> friends = null;
	static List<object> invitableFriends = null;
	static Dictionary<string, string> profile = null;
	static List<object> scores = null;
	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture> ();

	List<GetImage> invitationsBackup = new List<GetImage>();
	List<GetImage> asklifeIdsBackup = new List<GetImage>();

	static string[] AllFactsNew_txt =
	{
		"The 9th of December every year is celebrated as the National Pastry Day.",
		"The world’s largest wedding cake weighs 6.818 tonnes! That's as heavy as an African elephant!",
		"India is the world’s largest consumer of sugar.",
		"The English chocolate company Cadbury made the first chocolate bar in the world in 1842.",
		"The world’s most expensive donut  is made of 24k edible gold, edible diamonds and aged chocolate balsamic vinegar"
	};
	
	/// <summary>
	/// The flag is polled here so the texture work in saveTexture runs on the main thread, where
	/// Unity objects may be created.
	/// </summary>
	void Update ()
	{
		if (canGoForNextImage) {
			canGoForNextImage = false;
			saveTexture ();
		}
	}
	/// <summary>
	/// All downloads share the one file at PROFILEPIC_PERSISTENT_PATH, so it must be read before
	/// the next download overwrites it. LoadImage resizes the texture to the image, so 130x130 is
	/// only a starting size.
	/// </summary>
	void saveTexture ()
	{
		Texture2D texture = new Texture2D (130, 130, TextureFormat.ARGB32, false);
		texture.LoadImage (File.ReadAllBytes (StoreManager.PROFILEPIC_PERSISTENT_PATH));
		texture.wrapMode = TextureWrapMode.Clamp;
		texture.Apply ();
		
		if (!friendImages.ContainsKey (UserId)) {
			friendImages.Add (UserId, texture);
		}
		
		// Moves to the next friend. The short Invoke delay lets this frame finish before
		// startThread picks the next UserId and ImageUrl.
		indexPlayingFriends++;
		Invoke ("startThread", 0.1f);
	}
	void setDefaults ()
	{
		InvitableFriends = new List<FriendsDetails> ();
		PlayingFriends = new List<FriendsDetails> ();
		InvitionIds = new List<string> ();
		AppFriendIds = new List<string> ();
		AskLifeIds = new List<string> ();
		SendLifeIds = new List<string> ();
		AcceptLifeIds = new List<string> ();
		requestsDetails = new List<RequestData> ();
		SendRequestIds = new List<string> ();
		AcceptRequestIds = new List<string> ();
		RemovedRequestIDS = new List<string> ();
		IsInstantiatedFriendsListPopup = false;	// the friend lists above are empty again: to be loaded on login
	}
	public static int indexPlayingFriends = 0;
	static WebClient webClient = new WebClient ();
	static bool canGoForNextImage = false;

	
	/// <summary>
	/// Walks PlayingFriends first and then InvitableFriends, reusing indexPlayingFriends for both.
	/// At the switch the index is reset to 0. When both lists are used up, UserId and ImageUrl keep
	/// their last values.
	/// </summary>
	void startThread ()
	{	
		if (!playerProfilePicsDone) {
			if (indexPlayingFriends < PlayingFriends.Count) {
				UserId = PlayingFriends [indexPlayingFriends].ID;
				ImageUrl = PlayingFriends [indexPlayingFriends].ImageURL;
				
			} else {
				playerProfilePicsDone = true;
				indexPlayingFriends = 0;
				if (InvitableFriends.Count > 0) {
					UserId = InvitableFriends [indexPlayingFriends].ID;
					ImageUrl = InvitableFriends [indexPlayingFriends].ImageURL;
				}
			}
		} else {
			if (indexPlayingFriends < InvitableFriends.Count) {
				UserId = InvitableFriends [indexPlayingFriends].ID;
				ImageUrl = InvitableFriends [indexPlayingFriends].ImageURL;
			}
			
		}
	}


	/// <summary>
	/// A session that is already logged in waits for player data. Otherwise loading is finished at
	/// once.
	/// </summary>
	private void SetInit ()
	{
		Util.Log ("SetInit");
		enabled = true; // "enabled" is a checkbox on the prefab.
		if (FB.IsLoggedIn) {
			Util.Log ("Already logged in");
			OnLoggedIn ();
			loadingState = LoadingState.WAITING_FOR_INITIAL_PLAYER_DATA;
		} else {
			loadingState = LoadingState.DONE;
		}
		if (LoggedInEvent != null) {
			LoggedInEvent (FB.IsLoggedIn);
		}

	}

	


	public void makeGamePause ()
	{
		StartCoroutine (makeGamePause (1f));
	}
	/// <summary>
	/// WaitForSeconds runs on scaled time, so while OnHideUnity has set timeScale to 0 the pause
	/// does not end.
	/// </summary>
	public IEnumerator makeGamePause (float f)
	{
		GameManager.gamePaused = true;
		yield return new WaitForSeconds (f);
		GameManager.gamePaused = false;
		if (BalaLevelParserXML.currentLevelVo.showhelp != 0) {
			WinningConditions win = FindObjectOfType<WinningConditions>();
			if(win)
			{
				win.StartTimer();
			}
		}
	}
	
	private void OnHideUnity (bool isGameShown)
	{
		Util.Log ("OnHideUnity");
		if (!isGameShown) {
			// A timeScale of 0 freezes scaled time and physics while a Facebook dialog covers the
			// game.
			Time.timeScale = 0; // pause game.
		} else {
			Time.timeScale = 1;
		}
		
	}

	private void LoginCallback (FBResult result)
	{
		Util.Log ("LoginCallback");

		// Fired before the login result is checked, so listeners also hear false when the login is
		// cancelled.
		if (LoggedInEvent != null) 
		{
			LoggedInEvent(FB.IsLoggedIn);
		}
		if (FB.IsLoggedIn) {
			OnLoggedIn ();
			// The first-login reward is granted only once per stored PlayerPrefs. It adds 100
			// coins and hides the free-coin badge on whichever screens are currently loaded.
			if (PlayerPrefs.GetInt ("FBLoginForFirstTime", 0) == 0) {
				PlayerPrefs.SetInt ("FBLoginForFirstTime", 1);
				int totalCoins = PlayerPrefs.GetInt (StoreManager.KEY_COINS);
				totalCoins += 100;
				PlayerPrefs.SetInt (StoreManager.KEY_COINS, totalCoins);
				if (GameObject.Find ("totalcoins")){
					GameObject.Find ("totalcoins").GetComponent<TextMesh> ().text = totalCoins.ToString ();
				}
				if (TargetBoard.obj != null) {
					if (TargetBoard.obj.FreeCoinsImage)
						TargetBoard.obj.FreeCoinsImage.SetActive (false);
				}
				if (SettingPageAnim.obj != null) {
					if (SettingPageAnim.obj.FreeCoinsImg)
						SettingPageAnim.obj.FreeCoinsImg.SetActive (false);
				}
				if (LFAnim.obj != null) {
					if (LFAnim.obj.FreeCoinsImage)
						LFAnim.obj.FreeCoinsImage.SetActive (false);
				}
				if (LcAnim.Obj != null) {
					if (LcAnim.Obj.FbfreecoinsImg)
						LcAnim.Obj.FbfreecoinsImg.SetActive (false);
				}
			}
		}
		RefreshRequests ();
		gameConfigs.IsFBLoggedIn = FB.IsLoggedIn;
	}

	private void openLvlselection ()
	{
		if (PlusButtonsAPIExample.mee != null)
			PlusButtonsAPIExample.mee.HideButtons ();
		// Plays clip 0 before the menu cloud animation.
		RPlayer.obj.PlayClip (0);
		Menu.obj.CloudAnim ();
	}

	
	static string UserId;
	static string ImageUrl;
	static bool playerProfilePicsDone;


	private void OnLoggedIn ()
	{
		Util.Log ("---- FBMainmenu Logged in. ID: " + FB.UserId);;
		StartCoroutine (InitializeParseUser.mee.LinkFacebookUser ());
		if (TargetBoard.obj != null && GameObject.Find ("FBPOPUP")) {
			TargetBoard.obj.HideFbPopup ();
		}
		if (IsShareOnLoggedIn) {
			IsShareOnLoggedIn = false;
			if (!FBLoginButton.Obj.InviteFbShare) {
				if (GameObject.Find ("FBShareBeatedpopup")) {
					ShareOnBeat ();
				} else if (GameObject.Find ("Fact_share")) {
					ShareFact ();
				} else {
					ShareLevelComplete ();
				}
			} else {
				InviteShare ();
			}
		}
		RefreshRequests ();


		FB.API (meQueryString, HttpMethod.GET, new FacebookDelegate (APICallback));

		LoadPictureAPI (Util.GetPictureURL ("me", 128, 128), MyPictureCallback);

		QueryScores ();

		InitializeParseUser.storeAnlyticsData("FBL");

	}

	void QueryScores ()
	{
		FB.API ("/app/scores?fields=score,user.limit(20)", HttpMethod.GET, ScoresCallback);
	}

	public void ShareLevelComplete ()
	{
		Debug.Log ("lvl complete share");
		getDynamicGameURL ();
		string BuiltMessage = string.Empty;
		if (!LController.ChallengeMode) {
			BuiltMessage = "Yes! I earned 3 stars in Level " + BalaLevelParserXML.currentLevel + " in Pastry Mania, Play for free and see how you measure up!";
		} else {
			// Challenge levels are numbered from 1000 upward. Subtracting 999 shows level 1003 as
			// level 4.
			BuiltMessage = "Yes! I earned 3 stars in Level " + (BalaLevelParserXML.currentLevel - 999) + " in Pastry Mania, Play for free and see how you measure up!";
		}
		FB.Feed (
			FB.UserId,
			GAME_URL, 
			GAME_NAME,
			GAME_CAPTION,
			BuiltMessage,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			null,
			ShareCallBack
			);
	}

	/// <summary>
	/// Takes the share link from gameconfigs/shareLink@urlFB. If the node or attribute is missing,
	/// the exception is caught and GAME_URL keeps its previous value.
	/// </summary>
	private void getDynamicGameURL ()
	{
		try {
			if (gameConfigs.mee && gameConfigs.mee.xmlDoc != null) {
				
				XmlNode node = gameConfigs.mee.xmlDoc.SelectNodes ("gameconfigs/shareLink") [0];
				GAME_URL = node.Attributes.GetNamedItem ("urlFB").Value;
			}
		} catch (Exception) {
			Debug.Log ("Renlatia xml error get Dynamic ShareLink");
		}
	}
	public void ShareFact ()
	{
		getDynamicGameURL ();
		// LcAnim.FactNum must index one of the five facts, 0 to 4.
		string BuiltMessage = "Hey there folks! Here's a fun fact from PASTRY MANIA! \n" + AllFactsNew_txt [LcAnim.FactNum];
		FB.Feed (
			FB.UserId,
			GAME_URL,
			GAME_NAME,
			GAME_CAPTION,
			BuiltMessage,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			null,
			ShareCallBack
			);
	}

	public void ShareOnBeat ()
	{
		getDynamicGameURL ();
		string BuiltMessage = "I beat " + SliderControlHorizontal.beatedPersonName + "'s high score on Level " + BalaLevelParserXML.currentLevel + " in Pastry Mania! Come claim the top spot for yourself!";
		// The post goes to the feed of the beaten player, not to the user's own feed.
		FB.Feed (
			SliderControlHorizontal.beatedPersonFbId,
			GAME_URL,
			GAME_NAME,
			GAME_CAPTION,
			BuiltMessage,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			null,
			ShareCallBack
			);
	}

	public void InviteShare ()
	{
		if (ParseUser.CurrentUser == null) return;	// not signed up on Parse: no saved name to invite with
		// Retried every second until the name appears.
		if (!ParseUser.CurrentUser.ContainsKey ("myname")) { Invoke ("InviteShare", 1); return; }	// the name is saved just after the first login
		getDynamicGameURL ();
		string BuiltMessage = ParseUser.CurrentUser ["myname"].ToString () + " invited you to play Pastry Mania";
		FB.Feed (
			FB.UserId,
			GAME_URL,
			GAME_NAME,
			GAME_CAPTION,
			BuiltMessage,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			null,
			ShareCallBack
			);
	}

	private void ShareCallBack (FBResult response)
	{
	}


	string recentFBRequestsResult = string.Empty;
	void updateFBMessagesText ()
	{
		FBMessageButton messageButton = FindObjectOfType<FBMessageButton> ();
		if (messageButton) {
			messageButton.GotMessages ();
		}
	}
	
	
	private void RequestCallback (FBResult result)
	{
		Util.Log ("name read requests " + result.Text);
		if (result.Error != null) {
			Util.Log ("name requests error :" + result.Error);
			return;
		} else {
			recentFBRequestsResult = result.Text;
			requestsDetails = Util.DeserializeRequests (recentFBRequestsResult);
			updateFBMessagesText ();
			for (int i = 0; i < requestsDetails.Count; i++) {
				if (!friendImages.ContainsKey (requestsDetails [i].SenderID)) {
					string FriendId = requestsDetails [i].SenderID;
					// FriendId is a fresh local on each pass, so the lambda keeps this sender's id
					// rather than reading requestsDetails through i after the loop has moved on.
					LoadPictureAPI (Util.GetPictureURL (requestsDetails [i].SenderID, 128, 128), (Texture pictureTexture) => {
						if (pictureTexture != null) {
							// Checked again on arrival, because several loads for the same sender
							// can be in flight and Add throws on a duplicate key.
							if (!friendImages.ContainsKey (FriendId)) {
								friendImages.Add (FriendId, pictureTexture);
							}
						}
					});
				}
			}
		}
	}

	public static void FindNameAndSetToParse (string userId)
	{
		FB.API (userId, HttpMethod.GET, delegate(FBResult outputData) 
		        {
			if (outputData != null) {
				string jsonString = outputData.Text;
				if (jsonString != null) {
					Dictionary<string, object> dictionaryResult = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize (jsonString);
					if (dictionaryResult.ContainsKey ("name")) {
						string usersNameString = (string)dictionaryResult ["name"];
						InitializeParseUser.mee.saveUserDataToParse ("myname", usersNameString);
						if (!PlayerNames.ContainsKey (userId)) {
							PlayerNames.Add (userId, usersNameString);
						}
					}

				}
			}
		}, new Dictionary<string, string> ());
	}
	/// <summary>
	/// Users without a cached picture get DummyTex.
	/// </summary>
	public Texture GetProfilePic (string userId)
	{
		Texture tex = new Texture ();
		if (friendImages.TryGetValue (userId, out tex)) {
			return tex;
		} 
		return DummyTex;
	}
	public string GetPlayerName (string userId)
	{
		string name = string.Empty;
		if (PlayerNames.TryGetValue (userId, out name)) {
			return name;
		}
		return "Player";
	}
	void GetFriendImage (string senderID)
	{
		if (!friendImages.ContainsKey (senderID)) {
			LoadPictureAPI (Util.GetPictureURL (senderID, 128, 128), (Texture pictureTexture) => {
				if (pictureTexture != null) {
					if (!friendImages.ContainsKey (senderID)) {
						friendImages.Add (senderID, pictureTexture);
					}
				}
			});
		} else {
		}
	}
	/// <summary>
	/// On error the same request is sent again with no limit. Profile, friends and invitable
	/// friends are all parsed from this one response.
	/// </summary>
	private void APICallback (FBResult result)
	{
		Util.Log ("-------- APICallback");
		if (result.Error != null) {
			Util.LogError (result.Error);
			// let's just try again
			FB.API (meQueryString, HttpMethod.GET, APICallback);
			return;
		}

		profile = Util.DeserializeJSONProfile (result.Text);
		GameStateManager.Username = profile ["first_name"];

		friends = Util.DeserializeJSONFriends (result.Text);
		invitableFriends = Util.DeserializeJSONFriends (result.Text, true);

		// With OpenPopupOnLoggedIn the popup is opened for the user. Otherwise OpenPopup(false)
		// only builds the lists quietly, ready for later.
		if (OpenPopupOnLoggedIn) {
			this.OpenPopup ();
			ExitPage.Obj.ShowBGAskLives ();
		} else {
			this.OpenPopup (false);
		}

		checkIfUserDataReady ();
	}

	/// <summary>
	/// The user's own picture is one of the three conditions checkIfUserDataReady needs, so a null
	/// download is requested again.
	/// </summary>
	void MyPictureCallback (Texture texture)
	{
		Util.Log ("MyPictureCallback");
		

		// let's just try again
		if (texture == null) {	
			LoadPictureAPI (Util.GetPictureURL (FB.UserId, 128, 128), MyPictureCallback);
			return;
		}
		GameStateManager.UserTexture = texture;
		if (!friendImages.ContainsKey (FB.UserId)) {
			friendImages.Add (FB.UserId, texture);
		}
		haveUserPicture = true;
		checkIfUserDataReady ();
	}

	private int getScoreFromEntry (object obj)
	{
		Dictionary<string,object> entry = (Dictionary<string,object>)obj;
		return Convert.ToInt32 (entry ["score"]);
	}
	
	void ScoresCallback (FBResult result)
	{	
		Util.Log ("ScoresCallback");
		if (result.Error != null) {
			Util.LogError (result.Error);
			return;
		}
		scores = new List<object> ();
		
		List<object> scoresList = Util.DeserializeScores (result.Text);
		
		foreach (object score in scoresList) {
			Dictionary<string,object> entry = (Dictionary<string,object>)score;
			Dictionary<string,object> user = (Dictionary<string,object>)entry ["user"];
			
			string userId = (string)user ["id"];
			
			if (string.Equals (userId, FB.UserId)) {

				int serverScore = getScoreFromEntry (entry);
				
				Util.Log ("Local players score on server is " + serverScore);

				// A higher score just earned locally wins over the server value, so the local
				// player is not shown an older score.
				if (serverScore < GameStateManager.Score) {

					Util.Log ("Locally overriding with just acquired score: " + GameStateManager.Score);
					serverScore = GameStateManager.Score;
				}
				
				// Stored back as a string. getScoreFromEntry uses Convert.ToInt32, which reads
				// both strings and numbers.
				entry ["score"] = serverScore.ToString ();
				GameStateManager.HighScore = serverScore;
			}
			
			scores.Add (entry);
			
			if (!friendImages.ContainsKey (userId)) {
				LoadPictureAPI (Util.GetPictureURL (userId, 128, 128), (Texture pictureTexture) => {
					if (pictureTexture != null) {
						if (!friendImages.ContainsKey (userId)) {
							friendImages.Add (userId, pictureTexture);
						}
					}
				});
			} else {
			}
		}
		// Descending order by negating the comparison. For scores 50 and 80, 80 comes first.
		scores.Sort (delegate(object firstObj, object secondObj) {
			return -getScoreFromEntry (firstObj).CompareTo (getScoreFromEntry (secondObj));
		});
	}
	
	/// <summary>
	/// Called from both APICallback and MyPictureCallback, since either may arrive last. Loading is
	/// DONE only when the state is waiting and both the picture and the username are present.
	/// </summary>
	private void checkIfUserDataReady ()
	{
		Util.Log("checkIfUserDataReady");
		
		if (loadingState == LoadingState.WAITING_FOR_INITIAL_PLAYER_DATA && haveUserPicture && !string.IsNullOrEmpty(GameStateManager.Username)) {
		
			Util.Log("user data ready");
			loadingState = LoadingState.DONE;
		}
	}

	void OnLevelWasLoaded (int level)
	{
		Util.Log("OnLevelWasLoaded");
		// Scores are queried again only when returning to the main menu after the initial load has
		// finished.
		if (level == mainMenuLevel && loadingState == LoadingState.DONE) {
			// return from a game:
			Util.Log ("Returned to main menu");
			
			if (FB.IsLoggedIn)
				QueryScores ();
		}
	}

	

	private bool IsInTournamentArea (Vector2 p)
	{
		return p.x > Screen.width - tournamentWidth;
	}

	/// <summary>
	/// Clamps to the range 0 to tournamentLength minus Screen.height. If the content is shorter
	/// than the screen the upper bound is negative, and the second check sets it to 0. Example:
	/// length 600 and height 800 give 0.
	/// </summary>
	private void ScrollTournament (float delta)
	{
		scrollPosition.y += delta;
		if (scrollPosition.y > tournamentLength - Screen.height) {
			scrollPosition.y = tournamentLength - Screen.height;
		}
		if (scrollPosition.y < 0) {
			scrollPosition.y = 0;
		}
	}
	
	/// <summary>
	/// The access token is passed in the query of the request.
	/// </summary>
	public void RefreshRequests ()
	{
		
		if (FB.IsLoggedIn) {
			FB.API ("/me/apprequests?access_token=" + FB.AccessToken, HttpMethod.GET, RequestCallback);
		} 
	}
	public void LoginEventHandler ()
	{
		if (!FB.IsLoggedIn) 
		{
			FB.Login ("public_profile,user_friends,email",this.LoginCallback);
		} 
		else 
		{
			FB.Logout ();
			if (LoggedInEvent != null) 
			{
				LoggedInEvent (false);
			}
		}
		gameConfigs.IsFBLoggedIn = FB.IsLoggedIn;
	}
	/// <summary>
	/// Lays the entries out in two columns, x 0 for even and x -2.5 for odd, moving down 0.8 after
	/// each odd entry. The Y offsets are never reset, so this must run only once, which
	/// IsInstantiatedFriendsListPopup ensures.
	/// </summary>
	private void InstantiateFriendList (List<FriendsDetails> Friends, bool isInvitable)
	{
		if (isInvitable) {
			int count = 0; // for checking half and half
			for (count = 0; count < Friends.Count; count++) {
				GameObject friend = Instantiate (FriendPrefab) as GameObject;
				friend.transform.parent = ScrollAreas [0].transform;
				if (count % 2 == 0) {
					friend.transform.localPosition = new Vector3 (0, currentInviteY, 5);
				} else {
					friend.transform.localPosition = new Vector3 (-2.5f, currentInviteY, 5);
				}
				GetImage img = friend.GetComponent<GetImage> ();
				img.Name = Friends [count].FirstName;
				img.ImageURL = Friends [count].ImageURL;
				img.IsAnInvite = true;
				img.ID = Friends [count].ID;
				img.IsSelected = true;
				img.IsExistedInAll = true;
				StartCoroutine (img.LoadPictureEnumerator ());
				
				if (count % 2 == 1) {
					currentInviteY -= 0.8f;
				}
				invitationsBackup.Add (img);
			}
			// count carries on from the invitable entries, so playing friends continue the same
			// grid. Example: after 3 invitable entries, the first playing friend goes at x -2.5 on
			// the second row.
			for (int i = 0; i < PlayingFriends.Count; i++) {
				GameObject friend = Instantiate (FriendPrefab) as GameObject;
				friend.transform.parent = ScrollAreas [0].transform;
				if (count % 2 == 0) {
					friend.transform.localPosition = new Vector3 (0, currentInviteY, 5);
				} else {
					friend.transform.localPosition = new Vector3 (-2.5f, currentInviteY, 5);
				}
				GetImage img = friend.GetComponent<GetImage> ();
				img.Name = PlayingFriends [i].FirstName;
				img.ImageURL = PlayingFriends [i].ImageURL;
				img.IsAnInvite = false;
				img.ID = PlayingFriends [i].ID;
				img.IsSelected = true;
				img.IsExistedInAll = true;
				StartCoroutine (img.LoadPictureEnumerator ());
				if (count % 2 == 1) {
					currentInviteY -= 0.8f;
				}
				invitationsBackup.Add (img);
				
				count++;
			}
		} else {
			for (int i = 0; i < Friends.Count; i++) {
				GameObject friend = Instantiate (FriendPrefab) as GameObject;
				friend.transform.parent = ScrollAreas [1].transform;
				if (i % 2 == 0) {
					friend.transform.localPosition = new Vector3 (0, currentNormalY, 5);
				} else {
					friend.transform.localPosition = new Vector3 (-2.5f, currentNormalY, 5);
				}
				GetImage img = friend.GetComponent<GetImage> ();
				img.Name = Friends [i].FirstName;
				img.ImageURL = Friends [i].ImageURL;
				img.IsAnInvite = false;
				img.ID = Friends [i].ID;
				img.IsSelected = true;
				img.IsExistedInAll = false;
				StartCoroutine (img.LoadPictureEnumerator ());
				
				if (i % 2 == 1) {
					currentNormalY -= 0.8f;
				}
				
				asklifeIdsBackup.Add (img);
				
			}
		}
	}
	public void OpenPopup ()
	{
		
		// The lists are built only on the first open. Later opens reuse the existing entries and
		// only reset the selection and reload the pictures.
		if (!IsInstantiatedFriendsListPopup) {
			if (friends == null || invitableFriends == null) {
				Debug.Log ("No Friends found");
				// Only an open requested at login is retried, once a second, until APICallback has
				// filled both lists.
				if (OpenPopupOnLoggedIn) {
					Invoke ("OpenPopup", 1);
				}
				return;
			}
			OpenPopupOnLoggedIn = false;
			IsInstantiatedFriendsListPopup = true;
			Util.GetFriendList (friends);
			Util.GetFriendList (invitableFriends, true);

			for (int i = 0; i < PlayingFriends.Count; i++) {
				AddProfilePic (PlayingFriends [i].ID);
			}
			
			startThread ();
			InstantiateFriendList (InvitableFriends, true);
			InstantiateFriendList (PlayingFriends, false);

			if (PopupEvent != null) {

				PopupEvent ();
			}
		} else {
			OpenPopupOnLoggedIn = false;
			SelectDeselectFriends (true);
			ExitPage.Obj.ShowBGAskLives ();
			
			for (int i = 0; i < invitationsBackup.Count; i++) {
				invitationsBackup [i].SetProfilePicture ();
			}
			for (int i = 0; i < asklifeIdsBackup.Count; i++) {
				asklifeIdsBackup [i].SetProfilePicture ();
			}
			
			if (PopupEvent != null) {
				PopupEvent ();
			}
		}
	}
	/// <summary>
	/// Downloads synchronously into the shared file, then signals Update through canGoForNextImage.
	/// </summary>
	public static void DownloadProfilePic ()
	{
		ImageUrl = ImageUrl.Replace ("https", "http");
		webClient.DownloadFile (new System.Uri (ImageUrl), StoreManager.PROFILEPIC_PERSISTENT_PATH);
		
		canGoForNextImage = true;
		if (thread != null) thread.Abort ();
	}



	void Completed (System.Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
	{
		Texture2D texture = new Texture2D (128, 128);
		texture.LoadImage (File.ReadAllBytes (StoreManager.PROFILEPIC_PERSISTENT_PATH));
		
		friendImages.Add (PlayingFriends [indexPlayingFriends].ID, texture);
		canGoForNextImage = true;
		if (thread != null) thread.Abort ();
	}

	public void AddProfilePic (string userId)
	{

		if (!PlayerNames.ContainsKey (userId)) {
			FB.API (userId, HttpMethod.GET, delegate(FBResult outputData) {
				if (outputData != null) {
					string jsonString = outputData.Text;
					if (!string.IsNullOrEmpty (jsonString)) {
						Dictionary<string, object> dictionaryResult = (Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize (jsonString);
						if (dictionaryResult.ContainsKey ("name")) {
							string usersNameString = (string)dictionaryResult ["name"];
							if (!PlayerNames.ContainsKey (userId)) {
								PlayerNames.Add (userId, usersNameString);
							}
						}
					}
				}
			}, new Dictionary<string, string> ());	
		}
	}

	public void MakeListSelected ()
	{
		if (SelectFriendEvent != null) {
			SelectFriendEvent (true); // Parameter does not matter
		}
	}

	/// <summary>
	/// Builds the lists like OpenPopup but never raises PopupEvent, so nothing is shown.
	/// </summary>
	public void OpenPopup (bool val)
	{	
		if (!IsInstantiatedFriendsListPopup) {
			if (friends == null || invitableFriends == null) {
				return;
			} 
			IsInstantiatedFriendsListPopup = true;
			Util.GetFriendList (friends);
			Util.GetFriendList (invitableFriends, true);
			parseScoreLoaderScript.GetPlayersIDWithLevel ();
			
			for (int i = 0; i < PlayingFriends.Count; i++) {
				AddProfilePic (PlayingFriends [i].ID);
			}
			
			startThread ();
			InstantiateFriendList (InvitableFriends, true);
			InstantiateFriendList (PlayingFriends, false);
		}
	}
	
	/// <summary>
	/// The id lists are emptied before the event, so entries that stay selected add themselves
	/// back.
	/// </summary>
	private void SelectDeselectFriends (bool select)
	{
		InvitionIds.Clear ();
		AskLifeIds.Clear ();
		if (SelectFriendEvent != null) {
			SelectFriendEvent (select);
		}
	}
	public void SendOrAcceptLives ()
	{
		// Tab 0 holds life requests to answer. Any other tab holds gifts to accept.
		if (ActiveRequestsList == 0) {
			SendLives ();
		} else {
			AcceptLives ();
		}
	}
	/// <summary>
	/// The answered requests are deleted right after the send dialog opens, whatever the outcome of
	/// the dialog.
	/// </summary>
	private void SendLives ()
	{
		sendLife (SendLifeIds.ToArray ());
		DeleteRequest (SendRequestIds.ToArray ());
	}
	private void AcceptLives ()
	{	
		
		IsFBPopupOpened = false;
		acceptLife (AcceptLifeIds.Count);
		DeleteRequest (AcceptRequestIds.ToArray ());
	}
	/// <summary>
	/// The id lists are replaced on each open, so they hold only the rows of this popup.
	/// </summary>
	public void ShowRequests ()
	{	
		Debug.Log ("-----------ShowRequests");
		SendLifeIds = new List<string> ();
		SendRequestIds = new List<string> ();
		AcceptLifeIds = new List<string> ();
		AcceptRequestIds = new List<string> ();
		RequestPopup = Instantiate (RequestListPopupPrefab) as GameObject;
		RequestPopup.transform.localPosition = new Vector3 (0, 30, 0);
		
		TabSelector tabs = RequestPopup.GetComponentInChildren<TabSelector> ();
		float currentRequestListPosition = 0;
		float currentAcceptListPosition = 0;
		Vector3 tempPos = new Vector3 (0, 0, 5);
		// Requests already sent for deletion are skipped, because the DELETE calls and the refresh
		// run asynchronously and the refreshed list may still contain them.
		if (requestsDetails != null) {
			foreach (RequestData req in requestsDetails) {
				if (RemovedRequestIDS.Contains (req.RequestID)) {
					continue;
				}
				string senderName = req.SenderName;
				string askingFor = req.AskingFor;
				// Only an exact "Life" counts as a request asking for a life; every other kind is
				// left for the second pass below.
				if(askingFor == "Life")
				{
					askingFor = "Asked for life";
				}
				else
				{
					continue;
				}
				tempPos.y = currentRequestListPosition;
				GameObject reqPopup = Instantiate (FriendRequestPrefab) as GameObject;
				reqPopup.transform.parent = tabs.ScrollAreas [0].transform;
				reqPopup.transform.localPosition = tempPos;
					
				Request request = reqPopup.GetComponent<Request> ();
				// Names longer than 10 characters are cut to 10 to fit the row.
				request.NameText.text = (senderName.Length > 10) ? senderName.Substring (0, 10) : senderName;
				request.InfoText.text = "Asked for " + ObjectName;
				request.IsExistedToSent = true;
				request.IsSelected = true;
				request.UserID = req.SenderID;
				request.RequestID = req.RequestID;
				SendLifeIds.Add (request.UserID);
				SendRequestIds.Add (request.RequestID);
				Texture tex;
				if (friendImages.TryGetValue (req.SenderID, out tex)) {
					request.ProfilePic.material.mainTexture = tex;
				} else {
				}
				currentRequestListPosition -= 1.05f;
			}

			foreach (RequestData req in requestsDetails) {
				if (RemovedRequestIDS.Contains (req.RequestID)) {
					continue;
				}
				string senderName = req.SenderName;
				string askingFor = req.AskingFor;
				// This pass keeps the reverse set: kinds that contain "Life" but are not exactly
				// "Life", shown as gifts to accept. Together the two passes never place one
				// request in both tabs.
				if(askingFor != "Life" && askingFor.Contains("Life"))
				{
					askingFor = "Gave you a life";
				}
				else
				{
					continue;
				}
				tempPos.y = currentAcceptListPosition;
				GameObject reqPopup = Instantiate (FriendRequestPrefab) as GameObject;
				reqPopup.transform.parent = tabs.ScrollAreas [1].transform;														
				reqPopup.transform.localPosition = tempPos;
				
				Request request = reqPopup.GetComponent<Request> ();
				request.NameText.text = (senderName.Length > 10) ? senderName.Substring (0, 10) : senderName;
				request.InfoText.text = "Gave you a " + ObjectName;
				request.IsExistedToSent = false;
				request.IsSelected = true;
				request.UserID = req.SenderID;
				request.RequestID = req.RequestID;
				AcceptLifeIds.Add (request.UserID);
				AcceptRequestIds.Add (request.RequestID);
				Texture tex;
				if (friendImages.TryGetValue (req.SenderID, out tex)) {
					request.ProfilePic.material.mainTexture = tex;
				} else {
				}
				
				currentAcceptListPosition -= 1.05f;
			}
			
			if (RequestPopupEvent != null) {
				RequestPopupEvent ();
			}
		} else {	
			Debug.Log ("Reading Requests..");
		}
	}
	private void askedForLife ()
	{
		FB.AppRequest (
			"Life",
			OGActionType.AskFor,
			LifeObjectID,
			null,
			null,
			5,
			"Asking for lives",
			"Can you give a life?", 
			appRequestCallback
		);	
	}
	private void AskLifeEventHandler ()
	{
		// Tab 0 sends to InvitionIds, which also hold playing friends shown in the mixed list. The
		// other tab sends to AskLifeIds.
		if (ActiveFriendsList == 0) {
			if (InvitionIds.Count > 0) {
				FB.AppRequest (
					"Life",
					OGActionType.AskFor,
					LifeObjectID,
					InvitionIds.ToArray (),
					"Asking for life",
					"Ask life", 
					appRequestCallback
				);
			} else {
			}
		} else {
			if (AskLifeIds.Count > 0) {
				FB.AppRequest (
					"Life",
					OGActionType.AskFor,
					LifeObjectID,
					AskLifeIds.ToArray (),
					"Asking for life",
					"Ask life", 
					appRequestCallback
				);
			} else {
				Debug.Log ("No Asklife ids");
			}
		}
	}
	public void InviteFriendsOnExitPage ()
	{
		if (InvitionIds.Count > 0) {
			FB.AppRequest (
				"Play And Invite",
				InvitionIds.ToArray (),
				null,
				null,
				null,
				"somedata",
				"Let's Play Pastry Mania",
				appRequestCallbackExit
			);
			// The booster count equals the number of friends invited.
			gameConfigs.AddColorCakes = InvitionIds.Count;
			gameConfigs.mee.jarToast ("MAX 5 BOOSTERS ARE POSSIBLE TO SET");
		}
	}
	private void sendLife (string[] to)
	{
		if (to.Length > 0) {
			FB.AppRequest (
				"Accept Life",
				OGActionType.Send,
				LifeObjectID,
				to,
				"Life accepted",
				"Donate Life", 
				lifeSentCallback
			);
		} else {
			
		}
	}	
	
	/// <summary>
	/// Adds one life per accepted gift. With zero gifts nothing is added and the popup stays open.
	/// </summary>
	private void acceptLife (int i)
	{
		Util.Log (i + ObjectName + " added");
		if (i > 0) {
			CountTimer.Instance.AddLives (i);

			RequestPopup.GetComponentInChildren<ClosePopup> ().DestroyThis ();
		}
	}
	
	private void DeleteRequest (string requestID)
	{
		FB.API (requestID, HttpMethod.DELETE, null, formData);
	}
	private void DeleteRequest (string[] requestIDs)
	{
		
		if (RemovedRequestIDS == null) {
			RemovedRequestIDS = new List<string> ();
		}
		// Each id is recorded as removed before its DELETE goes out, so NoOfRequests and
		// ShowRequests hide it at once, without waiting for the refresh.
		foreach (string requestID in requestIDs) {
			RemovedRequestIDS.Add(requestID);
			DeleteRequest (requestID);
		}
		RefreshRequests ();
		updateFBMessagesText ();
	}

	private void appRequestCallback (FBResult result)
	{
		Util.Log ("appRequestCallback");
		ClosePopupEvent ();
		if (result != null) {
			System.Collections.Generic.IDictionary<string, object> response = Facebook.MiniJSON.Json.Deserialize (result.Text) as System.Collections.Generic.IDictionary<string, object>;
			object obj = 0;
			// The dialog result tells its outcome by key: "cancelled" when dismissed, "request"
			// when sent.
			if (response.TryGetValue ("cancelled", out obj)) {
				Util.Log ("Request cancelled");
			} else if (response.TryGetValue ("request", out obj)) {
				Util.Log ("Request sent");
				if (gameConfigs.ismoreGamesShowing) {
					PlayerPrefs.SetString ("fbinvited", "true");
					InitializeParseUser.storeAnlyticsData ("FBI");
				}
			}
		}
	}

	private void appRequestCallbackExit (FBResult result)
	{
		Util.Log ("appRequestCallback");
		if (result != null) {
			System.Collections.Generic.IDictionary<string, object> response = Facebook.MiniJSON.Json.Deserialize (result.Text) as System.Collections.Generic.IDictionary<string, object>;
			object obj = 0;
			if (response.TryGetValue ("cancelled", out obj)) {
				Util.Log ("Request cancelled");
			} else if (response.TryGetValue ("request", out obj)) {
				Util.Log ("Renlatia Invited on Exit...Request sent");
					PlayerPrefs.SetString ("fbinvited", "true");
					if (gameConfigs.ismoreGamesShowing) {
						InitializeParseUser.storeAnlyticsData ("FBIE");
					}
			}
		}
	}

	private void lifeSentCallback (FBResult result)
	{
		CloseRequestPopupEvent ();
		if (result != null) {

			var responce = Json.Deserialize (result.Text) as Dictionary<string, object>;
			object obj = 0;
			if (responce.TryGetValue ("cancelled", out obj)) {
				Util.Log ("could not send life");
			} else if (responce.TryGetValue ("request", out obj)) {
				RefreshRequests ();
				RequestPopup.GetComponentInChildren<ClosePopup> ().DestroyThis ();
				Util.Log ("Life sent");
			}
		} else {
		}
	}
	
	public static void FriendPictureCallback (Texture texture)
	{
		GameStateManager.FriendTexture = texture;
	}
	
	private IEnumerator LoadPictureEnumerator (string url, LoadPictureCallback callback)
	{
		WWW www = new WWW (url);
		yield return www;
		callback (www.texture);
	}
	
	private void LoadPictureAPI (string url, LoadPictureCallback callback)
	{
		// Two steps: the Graph call returns JSON holding the picture address, and the coroutine
		// then downloads the image. On a Graph error the callback is never called, so retry loops
		// like MyPictureCallback only run for a null texture.
		FB.API (url, HttpMethod.GET, delegate(FBResult result) {
			if (result.Error != null) {
				Util.LogError (result.Error);
				return;
			}
			
			string imageUrl = Util.DeserializePictureURLString (result.Text);
			StartCoroutine (LoadPictureEnumerator (imageUrl, callback));
		});
	}
	
	private void LoadPictureURL (string url, LoadPictureCallback callback)
	{
		StartCoroutine (LoadPictureEnumerator (url, callback));
	}
	public void Like (string likeID)
	{
		FB.API (
			likeID + "/likes",
			
			HttpMethod.POST,
			delegate(FBResult result) {
			if (result.Error != null) {
				Util.LogError ("Like error: " + result.Error);
				
			} else {
				Debug.Log ("Renlatia like finished: ");
			}
		},
			null);
	}
	public static void LikeONFB ()
	{
		Application.OpenURL ("fb://page/FACEBOOK_PAGE_ID");	
	}

	/// <summary>
	/// Reachability only says a network path exists. checkAuthentication then makes a real HTTP
	/// request, so the call blocks until that request returns or fails.
	/// </summary>
	public  static bool HasInternetConnection ()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			Debug.Log ("Has internet... Check Authentication");
			return checkAuthentication ();
		} else {
			return false;
		}
	}
	static bool checkAuthentication ()
	{
		
		System.Net.WebClient client = new System.Net.WebClient ();

		try {
			client.OpenRead ("http://www.google.com");
			return true;
		} catch (System.Exception ex) {
			return false;
		}
	}
}
