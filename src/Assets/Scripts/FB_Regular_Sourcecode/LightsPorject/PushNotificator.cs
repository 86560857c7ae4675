using UnityEngine;

// Local notifications and the push tag, through the device's notification plugin.
public class PushNotificator {

	static string pushTag;

	// the device's push registration id (empty until the device has one)
	public static string PushTag {
		get {
			if (string.IsNullOrEmpty(pushTag))
				using (AndroidJavaClass ajc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
					pushTag = ajc.CallStatic<string>("getPushTag");
				}
			return pushTag;
		}
	}

	// (re)schedules the reminder to come back and play, `seconds` from now
	public static void ShowwklylNotification(int seconds)
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
			ajc.CallStatic("cancelLocalNotification", 1);
			ajc.CallStatic("setLocalNotification", 1, seconds, "Pastry Mania", "Your pastries are waiting! Come back and play.");
		}
	}
}
