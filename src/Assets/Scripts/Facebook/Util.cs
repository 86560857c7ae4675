using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class Util
{
	// Graph path of a user's picture; redirect=false makes the answer a JSON with data.url
	public static string GetPictureURL (string facebookID, int width, int height)
	{
		return "/" + facebookID + "/picture?width=" + width + "&height=" + height + "&redirect=false";
	}

	public static string DeserializePictureURLString (string response)
	{
		Dictionary<string, object> result = Json.Deserialize (response) as Dictionary<string, object>;
		Dictionary<string, object> picture = result ["data"] as Dictionary<string, object>;
		object url;
		if (picture.TryGetValue ("url", out url)) {
			return (string)url;
		}
		return null;
	}

	public static Dictionary<string, string> DeserializeJSONProfile (string response)
	{
		Dictionary<string, object> result = Json.Deserialize (response) as Dictionary<string, object>;
		Dictionary<string, string> profile = new Dictionary<string, string> ();
		foreach (KeyValuePair<string, object> field in result) {
			if (field.Value is string) {
				profile [field.Key] = (string)field.Value;
			}
		}
		return profile;
	}

	// "friends" (playing the game) or "invitable_friends" of the /me query
	public static List<object> DeserializeJSONFriends (string response, bool isInvitable = false)
	{
		Dictionary<string, object> result = Json.Deserialize (response) as Dictionary<string, object>;
		object list;
		if (result.TryGetValue (isInvitable ? "invitable_friends" : "friends", out list)) {
			return (List<object>)((Dictionary<string, object>)list) ["data"];
		}
		return new List<object> ();
	}

	public static List<object> DeserializeScores (string response)
	{
		Dictionary<string, object> result = Json.Deserialize (response) as Dictionary<string, object>;
		object data;
		if (result.TryGetValue ("data", out data)) {
			return (List<object>)data;
		}
		return new List<object> ();
	}

	// /me/apprequests: the message sent with the request says what it is for ("Life", "Accept Life", "Play And Invite")
	public static List<RequestData> DeserializeRequests (string response)
	{
		List<RequestData> requests = new List<RequestData> ();
		Dictionary<string, object> result = Json.Deserialize (response) as Dictionary<string, object>;
		object data;
		if (!result.TryGetValue ("data", out data)) {
			return requests;
		}
		foreach (object item in (List<object>)data) {
			Dictionary<string, object> request = (Dictionary<string, object>)item;
			Dictionary<string, object> from = (Dictionary<string, object>)request ["from"];
			RequestData req = new RequestData ();
			req.RequestID = (string)request ["id"];
			req.SenderID = (string)from ["id"];
			req.SenderName = (string)from ["name"];
			req.AskingFor = request.ContainsKey ("message") ? (string)request ["message"] : string.Empty;
			requests.Add (req);
		}
		return requests;
	}

	// fills FBMainMenu.PlayingFriends or FBMainMenu.InvitableFriends from a deserialized friend list
	public static void GetFriendList (List<object> friends, bool isInvitable = false)
	{
		List<FriendsDetails> list = isInvitable ? FBMainMenu.InvitableFriends : FBMainMenu.PlayingFriends;
		list.Clear ();
		foreach (object item in friends) {
			Dictionary<string, object> friend = (Dictionary<string, object>)item;
			FriendsDetails details = new FriendsDetails ();
			details.ID = (string)friend ["id"];
			details.FirstName = (string)friend ["first_name"];
			object picture;
			if (friend.TryGetValue ("picture", out picture)) {
				details.ImageURL = (string)((Dictionary<string, object>)((Dictionary<string, object>)picture) ["data"]) ["url"];
			}
			list.Add (details);
		}
	}

	public static void Log (string message)
	{
		Debug.Log (message);
	}

	public static void LogError (string message)
	{
		Debug.LogError (message);
	}
}
