/// <summary>
/// What a Facebook or Twitter post is about.
/// </summary>
public enum FEEDMESSAGE
{
	FEED_HELLGATE,
}
