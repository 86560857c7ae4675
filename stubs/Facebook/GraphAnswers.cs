// Stand-in for the Facebook Graph API (v2.x) behind FB.API: reads the query (path, fields, limits, picture size)
// and answers from the world file's social graph in Graph's JSON shapes.
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

internal static class GraphAnswers
{
	internal static FBResult Error (string message, string type = "GraphMethodException", int code = 100)
	{
		Dictionary<string, object> e = new Dictionary<string, object> { { "message", message }, { "type", type }, { "code", code } };
		return new FBResult (Json.Serialize (new Dictionary<string, object> { { "error", e } }), message);
	}

	static FBResult Ok (object o)
	{
		return new FBResult (Json.Serialize (o));
	}

	internal static FBResult Answer (FacebookGraph g, string query, HttpMethod method)
	{
		string path = query, qs = "";
		int q = query.IndexOf ('?');
		if (q >= 0) {
			path = query.Substring (0, q);
			qs = query.Substring (q + 1);
		}
		Dictionary<string, string> args = new Dictionary<string, string> ();
		foreach (string kv in qs.Split (new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries)) {
			int e = kv.IndexOf ('=');
			args [e < 0 ? kv : kv.Substring (0, e)] = e < 0 ? "" : Uri.UnescapeDataString (kv.Substring (e + 1));
		}
		List<string> seg = new List<string> (path.Split (new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
		if (seg.Count > 0 && seg [0].StartsWith ("v2.")) seg.RemoveAt (0);
		string fields;
		args.TryGetValue ("fields", out fields);

		if (method == HttpMethod.DELETE) {
			if (seg.Count == 1 && g.Apprequests.RemoveAll (r => r.Id == seg [0]) > 0) return Ok (new Dictionary<string, object> { { "success", true } });
			return Error ("Unsupported delete request. Object with ID '" + string.Join ("/", seg) + "' does not exist");
		}
		if (method == HttpMethod.POST) {
			if (seg.Count == 2 && seg [1] == "likes") return Ok (new Dictionary<string, object> { { "success", true } });
			return Error ("Unsupported post request.");
		}
		if (seg.Count == 2 && seg [0] == "app" && seg [1] == "scores") return Ok (Scores (g, null));
		if (seg.Count == 0) return Error ("Unsupported get request.");
		FacebookPerson p = g.Find (seg [0]);
		if (seg.Count == 1) {
			if (p != null) return Ok (Person (g, p, fields));
			FacebookRequest req = g.Apprequests.Find (r => r.Id == seg [0]);
			if (req != null) return Ok (Request (g, req));
			return Error ("Unsupported get request. Object with ID '" + seg [0] + "' does not exist");
		}
		if (p == null || seg.Count > 2) return Error ("Unsupported get request. Object with ID '" + seg [0] + "' does not exist");
		if (seg [1] == "picture") {
			int w = args.ContainsKey ("width") ? int.Parse (args ["width"]) : 0, h = args.ContainsKey ("height") ? int.Parse (args ["height"]) : 0;
			return Ok (Picture (p, w, h));
		}
		object edge = Edge (g, p, seg [1], fields, -1);
		return edge != null ? Ok (edge) : Error ("(#100) Unknown edge " + seg [1]);
	}

	static Dictionary<string, object> Picture (FacebookPerson p, int w, int h)
	{
		Dictionary<string, object> d = new Dictionary<string, object> { { "is_silhouette", string.IsNullOrEmpty (p.Picture) }, { "url", p.Picture } };
		if (w > 0) d ["width"] = w;
		if (h > 0) d ["height"] = h;
		return new Dictionary<string, object> { { "data", d } };
	}

	// A user node with the asked fields ("id,first_name,friends.limit(30).fields(id,picture.width(128))"); Graph's default is id,name.
	static Dictionary<string, object> Person (FacebookGraph g, FacebookPerson p, string fields)
	{
		Dictionary<string, object> d = new Dictionary<string, object> ();
		foreach (string f in SplitTop (string.IsNullOrEmpty (fields) ? "id,name" : fields)) {
			string name = f, sub = null;
			int limit = -1, w = 0, h = 0;
			int dot = f.IndexOfAny (new char[] { '.', '(' });
			if (dot >= 0) {
				name = f.Substring (0, dot);
				limit = Modifier (f, ".limit(", -1);
				w = Modifier (f, ".width(", 0);
				h = Modifier (f, ".height(", 0);
				int fi = f.IndexOf (".fields(");
				if (fi >= 0) sub = f.Substring (fi + 8, Close (f, fi + 7) - fi - 8);
			}
			switch (name) {
			case "id": d ["id"] = p.Id; break;
			case "name": if (p.Name != null) d ["name"] = p.Name; break;
			case "first_name": if (p.FirstName != null) d ["first_name"] = p.FirstName; break;
			case "picture": d ["picture"] = Picture (p, w, h); break;
			default:
				object e = Edge (g, p, name, sub, limit);
				if (e != null) d [name] = e;
				break;
			}
		}
		return d;
	}

	static object Edge (FacebookGraph g, FacebookPerson p, string name, string fields, int limit)
	{
		bool me = p == g.Me;
		List<object> data = new List<object> ();
		List<FacebookPerson> people = name == "friends" ? g.Friends : name == "invitable_friends" ? g.InvitableFriends : null;
		if (people != null) {
			if (me) foreach (FacebookPerson f in people) data.Add (Person (g, f, fields));
		} else if (name == "apprequests") {
			foreach (FacebookRequest r in g.Apprequests) if (r.To == p.Id) data.Add (Request (g, r));
		} else if (name == "scores") {
			return Scores (g, p);
		} else return null;
		int total = data.Count;
		if (limit >= 0 && data.Count > limit) data.RemoveRange (limit, data.Count - limit);
		Dictionary<string, object> d = new Dictionary<string, object> { { "data", data } };
		if (name == "friends") d ["summary"] = new Dictionary<string, object> { { "total_count", total } };
		return d;
	}

	static Dictionary<string, object> User (FacebookGraph g, string id)
	{
		FacebookPerson p = g.Find (id);
		Dictionary<string, object> u = new Dictionary<string, object> { { "id", id } };
		if (p != null && p.Name != null) u ["name"] = p.Name;
		return u;
	}

	static Dictionary<string, object> Request (FacebookGraph g, FacebookRequest r)
	{
		Dictionary<string, object> d = new Dictionary<string, object> { { "id", r.Id }, { "from", User (g, r.From) }, { "to", User (g, r.To) }, { "message", r.Message } };
		if (r.Data != null) d ["data"] = r.Data;
		if (r.CreatedTime != null) d ["created_time"] = r.CreatedTime;
		return d;
	}

	// Scores of the app's players the user can see (the player and friends), best first; of one user when only is set.
	static Dictionary<string, object> Scores (FacebookGraph g, FacebookPerson only)
	{
		List<FacebookPerson> all = new List<FacebookPerson> (g.Friends);
		if (g.Me != null) all.Insert (0, g.Me);
		all.RemoveAll (x => !x.Score.HasValue || (only != null && x != only));
		all.Sort ((a, b) => b.Score.Value.CompareTo (a.Score.Value));
		List<object> data = all.ConvertAll<object> (x => new Dictionary<string, object> { { "user", User (g, x.Id) }, { "score", x.Score.Value } });
		return new Dictionary<string, object> { { "data", data } };
	}

	static List<string> SplitTop (string s)
	{
		List<string> parts = new List<string> ();
		int depth = 0, start = 0;
		for (int i = 0; i < s.Length; i++) {
			if (s [i] == '(') depth++;
			else if (s [i] == ')') depth--;
			else if (s [i] == ',' && depth == 0) {
				parts.Add (s.Substring (start, i - start).Trim ());
				start = i + 1;
			}
		}
		parts.Add (s.Substring (start).Trim ());
		parts.RemoveAll (x => x.Length == 0);
		return parts;
	}

	static int Close (string s, int open)
	{
		int depth = 0;
		for (int i = open; i < s.Length; i++) {
			if (s [i] == '(') depth++;
			else if (s [i] == ')' && --depth == 0) return i;
		}
		return s.Length;
	}

	// The number in a modifier like ".limit(30)" at the field's own level (not inside its .fields(...)).
	static int Modifier (string f, string key, int none)
	{
		int fi = f.IndexOf (".fields(");
		int i = f.IndexOf (key);
		if (i < 0 || (fi >= 0 && i > fi)) return none;
		int end = f.IndexOf (')', i);
		int n;
		return int.TryParse (f.Substring (i + key.Length, end - i - key.Length), out n) ? n : none;
	}
}
