/// <summary>
/// A row of the level table: a player is at this level up to iScore experience.
/// </summary>
public class Level
{
	public int iId;
	public int iScore;
	public string strLevel;
	
	public Level(int iId, int iScore, string strLevel)
	{
		this.iId = iId;
		this.iScore = iScore;
		this.strLevel = strLevel;
	}
}
