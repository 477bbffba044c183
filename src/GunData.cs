/// <summary>
/// A row of the gun table. iCategory is the gun's set (1-based, its page on the select screen);
/// each gun has one stage, of difficulty iDifficulty (GameManager.eDifficulty).
/// </summary>
public class GunData
{
	public string strName;
	public int iCategory;
	public int iDifficulty;
	
	public GunData(string strName, int iCategory, GameManager.eDifficulty eDifficulty)
	{
		this.strName = strName;
		this.iCategory = iCategory;
		iDifficulty = (int)eDifficulty;
	}
}
