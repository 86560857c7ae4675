using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Parse;

// Friends' levels and level scores from their Parse users (linked by "fbid" in InitializeParseUser.LinkFacebookUser).
public class parseScoreLoaderScript : MonoBehaviour
{
	public static parseScoreLoaderScript obj;
	public static List<AppFriends> CurrentPlayingFriends;

	void Awake ()
	{
		if (obj) { Destroy (gameObject); return; }
		obj = this;
		DontDestroyOnLoad (gameObject);
	}

	static List<string> FriendIDs ()
	{
		List<string> ids = new List<string> ();
		foreach (FriendsDetails friend in FBMainMenu.PlayingFriends) {
			ids.Add (friend.ID);
		}
		return ids;
	}

	// the levels the friends who play have unlocked, for their icons on the level map (LsCam)
	public static void GetPlayersIDWithLevel ()
	{
		ParseUser.Query.WhereContainedIn ("fbid", FriendIDs ()).FindAsync ().ContinueWith (t => {
			if (t.IsFaulted) {
				Debug.Log ("friends levels from parse failed " + t.Exception);
				return;
			}
			List<AppFriends> friends = new List<AppFriends> ();
			foreach (ParseUser user in t.Result) {
				if (!user.ContainsKey ("levelsUnlocked"))
					continue;
				AppFriends friend = new AppFriends ();
				friend.FBUserID = user.Get<string> ("fbid");
				friend.CurrentLevel = user.Get<int> ("levelsUnlocked");
				friends.Add (friend);
			}
			CurrentPlayingFriends = friends;
		}, TaskContinuationOptions.ExecuteSynchronously);
	}

	public void getAllScoresFromParse (int level)
	{
		if (FB.IsLoggedIn)
			StartCoroutine (LoadLevelScores ("level" + level));
	}

	IEnumerator LoadLevelScores (string levelKey)
	{
		List<string> ids = FriendIDs ();
		ids.Add (FB.UserId);
		Task<IEnumerable<ParseUser>> find = ParseUser.Query.WhereContainedIn ("fbid", ids).FindAsync ();
		while (!find.IsCompleted)
			yield return null;
		if (find.IsFaulted) {
			Debug.Log ("level scores from parse failed " + find.Exception);
			yield break;
		}
		List<ParseUser> players = new List<ParseUser> ();
		foreach (ParseUser user in find.Result) {
			if (user.ContainsKey (levelKey))
				players.Add (user);
		}
		players.Sort ((a, b) => b.Get<int> (levelKey).CompareTo (a.Get<int> (levelKey)));

		List<string> playerIds = new List<string> ();
		List<string> names = new List<string> ();
		List<int> scores = new List<int> ();
		foreach (ParseUser user in players) {
			string id = user.Get<string> ("fbid");
			playerIds.Add (id);
			if (user.ContainsKey ("myname"))
				names.Add (user.Get<string> ("myname"));
			else
				names.Add (id == FB.UserId ? GameStateManager.Username : FBMainMenu.Instance.GetPlayerName (id));
			scores.Add (user.Get<int> (levelKey));
		}
		if (SliderControlHorizontal.CameFromLevelComplete)
			SetBeatedFriends (players, playerIds, names, scores);
		if (SliderControlHorizontal.mee && players.Count > 0)
			SliderControlHorizontal.mee.ShowMe (playerIds, names, scores);
	}

	// friends the score just made passes and the player's best before this play did not: up to three, the best first
	void SetBeatedFriends (List<ParseUser> players, List<string> ids, List<string> names, List<int> scores)
	{
		int count = 0;
		for (int i = 0; i < 3; i++) {
			SliderControlHorizontal.beatedPersonName_array [i] = string.Empty;
			SliderControlHorizontal.beatedScore_array [i] = string.Empty;
			SliderControlHorizontal.beatedPic_array [i] = null;
		}
		for (int i = 0; i < ids.Count && count < 3; i++) {
			if (ids [i] == FB.UserId || scores [i] >= SliderControlHorizontal.CurrentPlayerLevelScore || scores [i] < SliderControlHorizontal.CurrentPlayerLevelBestScore)
				continue;
			if (count == 0) {
				SliderControlHorizontal.beatedPersonFbId = ids [i];
				SliderControlHorizontal.beatedPushtoken = players [i].ContainsKey ("pnid") ? players [i].Get<string> ("pnid") : string.Empty;
			}
			SliderControlHorizontal.beatedPersonName_array [count] = names [i];
			SliderControlHorizontal.beatedScore_array [count] = scores [i].ToString ();
			SliderControlHorizontal.beatedPic_array [count] = FBMainMenu.Instance.GetProfilePic (ids [i]);
			count++;
		}
		SliderControlHorizontal.beatedPersonName = SliderControlHorizontal.beatedPersonName_array [0];
		SliderControlHorizontal.beatedScore = SliderControlHorizontal.beatedScore_array [0];
		SliderControlHorizontal.beatedPic = SliderControlHorizontal.beatedPic_array [0];
		LcAnim.IsFBscoreBeated = count > 0;
	}
}
