// Stand-in for the Parse Unity SDK's ParseAnalytics (backend analytics): prints each tracked event.
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public static class ParseAnalytics
	{
		public static Task TrackEventAsync (string name, IDictionary<string, string> dimensions = null)
		{
			List<string> dims = new List<string> ();
			if (dimensions != null) foreach (KeyValuePair<string, string> kv in dimensions) dims.Add (kv.Key + "=" + kv.Value);
			string e = name + " {" + string.Join (", ", dims) + "}";
			Debug.Log ("ParseAnalytics: tracked " + e);
			return Task.CompletedTask;
		}
	}
}
