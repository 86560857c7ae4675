// Stand-in for the Parse Unity SDK's ParseObject and ParseQuery (backend service): objects kept in memory
// (seeded with the world file's users), increments added to the stored values on save, each save printed; tasks come back completed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Facebook.MiniJSON;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
		internal static readonly object store = new object ();		// lock over the saved objects (the REST endpoint writes from its own thread)
		internal static readonly Dictionary<string, List<ParseObject>> saved = new Dictionary<string, List<ParseObject>> ();
		static readonly System.Random random = new System.Random ();

		internal readonly Dictionary<string, object> data = new Dictionary<string, object> ();
		readonly Dictionary<string, long> increments = new Dictionary<string, long> ();	// added to the stored values on save

		public ParseObject (string className)
		{
			ClassName = className;
		}

		public string ClassName { get; private set; }
		public string ObjectId { get; set; }

		public object this [string key] {
			get { lock (store) return data [key]; }
			set { lock (store) data [key] = value; }
		}

		public bool ContainsKey (string key)
		{
			lock (store) return data.ContainsKey (key);
		}

		public T Get<T> (string key)
		{
			object v = this [key];
			return v is T ? (T)v : (T)Convert.ChangeType (v, typeof(T), CultureInfo.InvariantCulture);
		}

		public void Increment (string key)
		{
			lock (store) {
				data [key] = (data.ContainsKey (key) ? Convert.ToInt64 (data [key]) : 0) + 1;
				increments [key] = (increments.ContainsKey (key) ? increments [key] : 0) + 1;
			}
		}

		public Task SaveAsync ()
		{
			lock (store) {
				if (ObjectId == null) ObjectId = NewId ();
				ParseObject stored = Find (ClassName, ObjectId);
				if (stored == null) Add (this);
				else if (stored != this) {
					foreach (KeyValuePair<string, long> inc in increments) data [inc.Key] = (stored.data.ContainsKey (inc.Key) ? Convert.ToInt64 (stored.data [inc.Key]) : 0) + inc.Value;
					foreach (KeyValuePair<string, object> kv in data) stored.data [kv.Key] = kv.Value;
				}
				increments.Clear ();
				Debug.Log ("Parse: saved " + ClassName + "/" + ObjectId + " " + Json.Serialize (data));
			}
			return Task.CompletedTask;
		}

		public static ParseQuery<ParseObject> GetQuery (string className)
		{
			return new ParseQuery<ParseObject> (className);
		}

		internal static string NewId ()
		{
			const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			char[] id = new char[10];
			lock (random) for (int i = 0; i < id.Length; i++) id [i] = chars [random.Next (chars.Length)];
			return new string (id);
		}

		internal static void Add (ParseObject o)
		{
			lock (store) {
				List<ParseObject> list;
				if (!saved.TryGetValue (o.ClassName, out list)) saved [o.ClassName] = list = new List<ParseObject> ();
				if (!list.Contains (o)) list.Add (o);
			}
		}

		internal static ParseObject Find (string className, string objectId)
		{
			lock (store) {
				List<ParseObject> list;
				return saved.TryGetValue (className, out list) ? list.Find (o => o.ObjectId == objectId) : null;
			}
		}
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly List<Predicate<ParseObject>> conditions = new List<Predicate<ParseObject>> ();

		internal ParseQuery (string className)
		{
			this.className = className;
		}

		ParseQuery<T> With (Predicate<ParseObject> condition)
		{
			ParseQuery<T> q = new ParseQuery<T> (className);
			q.conditions.AddRange (conditions);
			q.conditions.Add (condition);
			return q;
		}

		static bool Same (object a, object b)
		{
			return Convert.ToString (a, CultureInfo.InvariantCulture) == Convert.ToString (b, CultureInfo.InvariantCulture);
		}

		public ParseQuery<T> WhereContainedIn<TIn> (string key, IEnumerable<TIn> values)
		{
			List<TIn> list = new List<TIn> (values);
			return With (o => o.data.ContainsKey (key) && list.Exists (v => Same (o.data [key], v)));
		}

		public Task<IEnumerable<T>> FindAsync ()
		{
			List<T> found = new List<T> ();
			lock (ParseObject.store) {
				List<ParseObject> list;
				if (ParseObject.saved.TryGetValue (className, out list))
					foreach (ParseObject o in list) if (conditions.TrueForAll (c => c (o))) found.Add ((T)o);
			}
			Debug.Log ("Parse: query " + className + " found " + found.Count);
			return Task.FromResult<IEnumerable<T>> (found);
		}
	}
}
