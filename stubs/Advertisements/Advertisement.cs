// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready; showing one prints it and
// reports ShowResult.Finished to the options' resultCallback on the next frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady (string zoneId = null)
		{
			return true;
		}

		public static void Show (string zoneId = null, ShowOptions options = null)
		{
			Debug.Log ("Advertisement.Show zone=" + (zoneId ?? "default") + ": video watched to the end");
			if (options != null && options.resultCallback != null) EngineHost.Post (() => options.resultCallback (ShowResult.Finished));
		}
	}
}
