public class FriendsDetails
{
	public string ID;
	public string FirstName;
	public string ImageURL;
}
