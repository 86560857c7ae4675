// Stand-in for the Parse Unity SDK's ParseAnalytics (backend analytics): records each tracked event and prints it.
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public static class ParseAnalytics
	{
		static readonly List<string> tracked = new List<string> ();

		public static Task TrackEventAsync (string name, IDictionary<string, string> dimensions = null)
		{
			List<string> dims = new List<string> ();
			if (dimensions != null) foreach (KeyValuePair<string, string> kv in dimensions) dims.Add (kv.Key + "=" + kv.Value);
			string e = name + " {" + string.Join (", ", dims) + "}";
			tracked.Add (e);
			Debug.Log ("ParseAnalytics: tracked " + e);
			return Task.CompletedTask;
		}
	}
}
