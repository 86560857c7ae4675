// Stand-in world: the JSON file (host option --world FILE) that feeds the outside-service stand-ins:
// the Facebook social graph, the Google Play store catalogue, the Parse users and the device's string answers. Example:
// { "facebook": { "me": {"id":"1001","first_name":"Anna","name":"Anna Baker","picture":"file:///pics/anna.png","score":1200},
//                 "friends": [ {"id":"1002","first_name":"Ben","name":"Ben Cole","picture":"http://...","score":5400} ],
//                 "invitable_friends": [ {"id":"AVkq01","first_name":"Cara","name":"Cara Dune","picture":"http://..."} ],
//                 "apprequests": [ {"id":"5001_1001","from":"1002","to":"1001","message":"Life","data":"Asking for lives"} ] },
//   "store": { "products": [ {"product_id":"com.calvivia.pastrymania.stack","price":"$0.99"} ] },
//   "parse": { "users": [ {"objectId":"u1","username":"ben","fbid":"1002","myname":"Ben Cole","levelsUnlocked":12,"level3":900} ] },
//   "device": { "com.bribevia.moregames.webViewClass.getPushTag": "push-anna" } }
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public class StandInWorld
{
	public static StandInWorld Current = new StandInWorld ();

	public FacebookGraph Facebook = new FacebookGraph ();
	public StoreCatalogue Store = new StoreCatalogue ();
	public ParseSection Parse = new ParseSection ();
	public Dictionary<string, string> Device = new Dictionary<string, string> ();	// "javaClass.method": string answer

	static readonly JsonSerializerOptions options = new JsonSerializerOptions {
		IncludeFields = true, PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower, PropertyNameCaseInsensitive = true,
		ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true
	};

	// Facebook pictures given as paths relative to the world file become file URLs (WWW fetches them).
	public static StandInWorld Load (string path)
	{
		StandInWorld w = FromJson (File.ReadAllText (path));
		string dir = Path.GetDirectoryName (Path.GetFullPath (path));
		foreach (FacebookPerson p in new List<FacebookPerson> (w.Facebook.Friends) { w.Facebook.Me }.Concat (w.Facebook.InvitableFriends))
			if (p != null && !string.IsNullOrEmpty (p.Picture) && !p.Picture.Contains (":"))
				p.Picture = new System.Uri (Path.Combine (dir, p.Picture)).AbsoluteUri;
		return w;
	}

	// Parses a world and hands its sections to the stand-ins (each starts afresh: signed out, nothing bought).
	public static StandInWorld FromJson (string json)
	{
		StandInWorld w = JsonSerializer.Deserialize<StandInWorld> (json, options) ?? new StandInWorld ();
		if (w.Facebook == null) w.Facebook = new FacebookGraph ();
		if (w.Store == null) w.Store = new StoreCatalogue ();
		if (w.Parse == null) w.Parse = new ParseSection ();
		UnityEngine.AndroidJavaObject.Answers = w.Device ?? new Dictionary<string, string> ();
		Current = w;
		FB.UseGraph (w.Facebook);
		GoogleIAB.UseCatalogue (w.Store.Products);
		Prime31.PlayGameServices.Reset ();
		global::Parse.ParseUser.UseUsers (w.Parse.Users);
		UnityEngine.Debug.Log ("World: Facebook player " + (w.Facebook.Me != null ? w.Facebook.Me.Name : "none") + ", " + w.Facebook.Friends.Count + " friends, "
			+ w.Store.Products.Count + " store products, " + w.Parse.Users.Count + " Parse users");
		return w;
	}
}

public class FacebookGraph
{
	public FacebookPerson Me;
	public List<FacebookPerson> Friends = new List<FacebookPerson> ();
	public List<FacebookPerson> InvitableFriends = new List<FacebookPerson> ();
	public List<FacebookRequest> Apprequests = new List<FacebookRequest> ();
	public long LastId = 4000000000;						// ids of new requests and posts count up from here

	public FacebookPerson Find (string id)
	{
		if (Me != null && (id == "me" || id == Me.Id)) return Me;
		FacebookPerson p = Friends.Find (f => f.Id == id);
		return p ?? InvitableFriends.Find (f => f.Id == id);
	}
}

public class FacebookPerson
{
	public string Id, FirstName, Name, Picture;
	public long? Score;
}

public class FacebookRequest
{
	public string Id, From, To, Message, Data, CreatedTime;
}

public class StoreCatalogue
{
	public List<StoreProduct> Products = new List<StoreProduct> ();
}

public class StoreProduct
{
	public string ProductId, Price;
}

public class ParseSection
{
	public List<Dictionary<string, JsonElement>> Users = new List<Dictionary<string, JsonElement>> ();
}
