using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Parse;

// Signs the player up on Parse at start (before any script reads ParseUser.CurrentUser) and saves the player's data and analytics.
public class InitializeParseUser : MonoBehaviour {

	public static InitializeParseUser mee;

	void Awake()
	{
		if (mee) { Destroy(gameObject); return; }
		mee = this;
		DontDestroyOnLoad(gameObject);
		if (ParseUser.CurrentUser == null)
		{
			ParseUser user = new ParseUser();
			user.Username = System.Guid.NewGuid().ToString("N");
			user.Password = System.Guid.NewGuid().ToString("N");
			user.SignUpAsync();
		}
	}

	public void saveUserDataToParse(string key, object value)
	{
		if (ParseUser.CurrentUser == null) return;	// the sign-up is not done or failed (it runs again at the next start)
		ParseUser.CurrentUser[key] = value;
		ParseUser.CurrentUser.SaveAsync();
	}

	public void saveReferrer(string referrer)
	{
		saveUserDataToParse("referrer", referrer);
		storeAnlyticsData("ref_" + referrer);
	}

	// links the Facebook id to the Parse user, then saves the player's Facebook name
	public IEnumerator LinkFacebookUser()
	{
		if (ParseUser.CurrentUser == null) { FBMainMenu.FindNameAndSetToParse(FB.UserId); yield break; }
		ParseUser.CurrentUser["fbid"] = FB.UserId;
		ParseUser.CurrentUser["levelsUnlocked"] = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
		Task save = ParseUser.CurrentUser.SaveAsync();
		while (!save.IsCompleted) yield return null;
		Debug.Log("Parse user linked to Facebook " + FB.UserId + (save.IsFaulted ? " failed" : ""));
		FBMainMenu.FindNameAndSetToParse(FB.UserId);
	}

	public static void storeAnlyticsData(string etype)
	{
		if (ParseUser.CurrentUser != null)
		{
			ParseUser.CurrentUser.Increment(etype);
			ParseUser.CurrentUser.SaveAsync();
		}
		IDictionary<string, string> dimensions = new Dictionary<string, string>{ {"etype", etype} };
		ParseAnalytics.TrackEventAsync("renlatia", dimensions);
	}
}
