// Stand-in for the Parse Unity SDK's ParseUser (backend service): users in memory, seeded from the world file's
// "parse.users" (fields as given, "objectId" as the id); SignUpAsync makes the new user CurrentUser.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Facebook.MiniJSON;
using UnityEngine;

namespace Parse
{
	public class ParseUser : ParseObject
	{
		string password;

		public ParseUser () : base ("_User")
		{
		}

		public static ParseUser CurrentUser { get; private set; }

		public static ParseQuery<ParseUser> Query {
			get { return new ParseQuery<ParseUser> ("_User"); }
		}

		public string Username {
			get { return ContainsKey ("username") ? (string)this ["username"] : null; }
			set { this ["username"] = value; }
		}

		public string Password {
			set { password = value; }
		}

		internal static void UseUsers (List<Dictionary<string, JsonElement>> users)
		{
			lock (store) saved.Clear ();
			CurrentUser = null;
			foreach (Dictionary<string, JsonElement> u in users) {
				ParseUser user = new ParseUser ();
				foreach (KeyValuePair<string, JsonElement> kv in u) {
					if (kv.Key == "objectId") user.ObjectId = kv.Value.GetString ();
					else user.data [kv.Key] = Json.FromElement (kv.Value);
				}
				if (user.ObjectId == null) user.ObjectId = NewId ();
				Add (user);
			}
		}

		public Task SignUpAsync ()
		{
			bool taken;
			lock (store) taken = saved.ContainsKey ("_User") && saved ["_User"].Exists (u => u != this && ((ParseUser)u).Username == Username);
			if (string.IsNullOrEmpty (Username) || string.IsNullOrEmpty (password) || taken)
				return Task.FromException (new Exception ("Parse: cannot sign up " + Username + ": username or password missing, or username taken"));
			CurrentUser = this;
			Debug.Log ("Parse: signed up " + Username);
			return SaveAsync ();
		}
	}
}
