public class AppFriends
{
	public string FBUserID;
	public int CurrentLevel;
}
