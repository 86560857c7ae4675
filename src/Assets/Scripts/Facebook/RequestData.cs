public class RequestData
{
	public string RequestID;
	public string SenderID;
	public string SenderName;
	public string AskingFor;	// the request's message
}
