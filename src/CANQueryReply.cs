/// <summary>
/// Marks a message as a query, value 0, or a reply, value 1.
/// </summary>
public enum CANQueryReply
{
	QUERY = 0,
	REPLY = 1
}
