// Stand-in for the Facebook Unity SDK 6 (FB, FBResult, HttpMethod, OGActionType, FacebookDelegate):
// signs in the player of the world file's social graph, answers Graph calls from that graph as Graph API v2.x JSON text,
// adds app requests, deletes them, answers feed posts with a post id; each call prints what it sent. Callbacks come on the next frame.
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
	public enum OGActionType { Send, AskFor }
	public delegate void FacebookDelegate (FBResult result);
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);
}

public class FBResult
{
	public FBResult (string text, string error = null)
	{
		Text = text;
		Error = error;
	}
	public string Text { get; private set; }
	public string Error { get; private set; }
}

public sealed class FB
{
	static FacebookGraph graph = StandInWorld.Current.Facebook;

	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";
	public static string AccessToken { get; private set; } = "";

	internal static void UseGraph (FacebookGraph g)
	{
		graph = g;
		IsLoggedIn = false;
		UserId = AccessToken = "";
	}

	static void Answer (FacebookDelegate callback, FBResult result)
	{
		if (callback != null) EngineHost.Post (() => callback (result));
	}

	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		Debug.Log ("FB.Init");
		if (onInitComplete != null) EngineHost.Post (() => onInitComplete ());
	}

	public static void Login (string scope = "", FacebookDelegate callback = null)
	{
		Debug.Log ("FB.Login scope=" + scope);
		if (graph.Me == null) {
			Answer (callback, new FBResult (Json.Serialize (new Dictionary<string, object> { { "is_logged_in", false } }), "No Facebook player in the world file"));
			return;
		}
		IsLoggedIn = true;
		UserId = graph.Me.Id;
		AccessToken = "CAA" + Guid.NewGuid ().ToString ("N");
		Debug.Log ("FB: logged in as " + graph.Me.Name + " (" + UserId + ")");
		Answer (callback, new FBResult (Json.Serialize (new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", UserId }, { "access_token", AccessToken } })));
	}

	public static void Logout ()
	{
		Debug.Log ("FB.Logout " + UserId);
		IsLoggedIn = false;
		UserId = AccessToken = "";
	}

	public static void API (string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		Debug.Log ("FB.API " + method + " " + query);
		FBResult r = IsLoggedIn ? GraphAnswers.Answer (graph, query, method) : GraphAnswers.Error ("An active access token must be used to query information about the current user.", "OAuthException", 2500);
		Answer (callback, r);
	}

	public static void Feed (string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "",
		string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		Debug.Log ("FB.Feed to=" + toId + " link=" + link + " name=" + linkName + " caption=" + linkCaption + " message=" + linkDescription);
		if (!IsLoggedIn) {
			Answer (callback, new FBResult (Json.Serialize (new Dictionary<string, object> { { "cancelled", true } }), "Not logged in"));
			return;
		}
		string postId = UserId + "_" + (++graph.LastId);
		Answer (callback, new FBResult (Json.Serialize (new Dictionary<string, object> { { "id", postId } })));
	}

	public static void AppRequest (string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
	{
		SendRequests (message, actionType.ToString (), objectId, to, null, null, data, title, callback);
	}

	public static void AppRequest (string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null,
		string data = "", string title = "", FacebookDelegate callback = null)
	{
		SendRequests (message, actionType.ToString (), objectId, null, excludeIds, maxRecipients, data, title, callback);
	}

	public static void AppRequest (string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null,
		string data = "", string title = "", FacebookDelegate callback = null)
	{
		SendRequests (message, null, null, to, excludeIds, maxRecipients, data, title, callback);
	}

	// With no recipients given, the request dialog's choice is the friends who play (less excludeIds, at most maxRecipients).
	static void SendRequests (string message, string action, string objectId, string[] to, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		if (to == null) {
			List<string> ids = graph.Friends.ConvertAll (f => f.Id);
			if (excludeIds != null) ids.RemoveAll (id => Array.IndexOf (excludeIds, id) >= 0);
			if (maxRecipients.HasValue && ids.Count > maxRecipients.Value) ids.RemoveRange (maxRecipients.Value, ids.Count - maxRecipients.Value);
			to = ids.ToArray ();
		}
		Debug.Log ("FB.AppRequest \"" + message + "\" " + action + " " + objectId + " to=" + string.Join (",", to) + " data=" + data + " title=" + title);
		if (!IsLoggedIn || to.Length == 0) {
			Answer (callback, new FBResult (Json.Serialize (new Dictionary<string, object> { { "cancelled", true } })));
			return;
		}
		string requestId = (++graph.LastId).ToString ();
		foreach (string id in to)
			graph.Apprequests.Add (new FacebookRequest { Id = requestId + "_" + id, From = UserId, To = id, Message = message, Data = data,
				CreatedTime = DateTime.UtcNow.ToString ("yyyy-MM-ddTHH:mm:ss+0000") });
		Answer (callback, new FBResult (Json.Serialize (new Dictionary<string, object> { { "request", requestId }, { "to", new List<string> (to) } })));
	}
}
