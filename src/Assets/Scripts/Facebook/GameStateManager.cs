using UnityEngine;

public class GameStateManager
{
	public static string Username;
	public static Texture UserTexture;
	public static Texture FriendTexture;
	public static int HighScore;

	// the player's own score: the sum of the best scores of the levels played
	public static int Score {
		get {
			int total = 0;
			foreach (int s in PlayerPrefsX.GetIntArray ("HighScore")) {
				if (s > 0)
					total += s;
			}
			return total;
		}
	}
}
