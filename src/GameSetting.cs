using UnityEngine;

/// <summary>
/// The game's settings and the helpers that the screens share.
/// </summary>
public class GameSetting
{
	public static GameSetting instance = new GameSetting();
	
	/// <summary>
	/// The width of a page of the select screen, and of the screen.
	/// </summary>
	public const int SCREEN_WIDTH = 480;
	
	/// <summary>
	/// The scene that was left last, set by each screen when it is left.
	/// </summary>
	public string S_PRESCENE = string.Empty;
	public Color FADE_START = new Color(0f, 0f, 0f, 1f);
	public Color FADE_END = new Color(0f, 0f, 0f, 0f);
	public string SCENE_GAME = "HellGate";
	
	/// <summary>
	/// True once this device's data has been transferred.
	/// </summary>
	public bool DataTrans
	{
		get { return PlayerPrefs.GetInt("DataTrans") == 1; }
	}
	
	/// <summary>
	/// An indicator (a "new" mark) shows until SetIndicate turns it off for good.
	/// </summary>
	public bool CanIndicate(string strKey)
	{
		return PlayerPrefs.GetInt(strKey) == 0;
	}
	
	/// <summary>
	/// bSeen true: the indicator has been seen and is off from now on.
	/// </summary>
	public void SetIndicate(string strKey, bool bSeen)
	{
		PlayerPrefs.SetInt(strKey, bSeen ? 1 : 0);
	}
	
	/// <summary>
	/// The highest trophy whose score iScore reaches, or -1 for none.
	/// </summary>
	public int GetScoreTrophy(int iScore)
	{
		int iTrophy = -1;
		for(int i = 0; i < GameData.TROPHY_SCORE.Length; i++)
		{
			if(iScore >= GameData.TROPHY_SCORE[i])
				iTrophy = i;
		}
		return iTrophy;
	}
	
	/// <summary>
	/// How often each trophy has been reached.
	/// </summary>
	public int[] TrophyData
	{
		get
		{
			if(!PlayerPrefs.HasKey("TrophyData"))
				return new int[GameData.TROPHY_SCORE.Length];
			return PlayerPrefsX.GetIntArray("TrophyData");
		}
		set { PlayerPrefsX.SetIntArray("TrophyData", value); }
	}
	
	/// <summary>
	/// 1234567 gives "1,234,567".
	/// </summary>
	public string CommaCount(int iValue)
	{
		return iValue.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// The ordinal ending: 1st, 2nd, 3rd, 4th, but 11th, 12th, 13th, then 21st again.
	/// </summary>
	public string GetRankString(int iRank)
	{
		if(iRank % 100 >= 11 && iRank % 100 <= 13)
			return "th";
		
		switch(iRank % 10)
		{
			case 1:
				return "st";
			case 2:
				return "nd";
			case 3:
				return "rd";
		}
		return "th";
	}
	
	/// <summary>
	/// Shows the progress dialog while the next scene loads. The select screen hides it.
	/// </summary>
	public void ProgressLoad()
	{
		EtceteraAndroid.showProgressDialog(string.Empty, "Loading...");
	}
	
	public void DestroyAd()
	{
		AdBanner.destroyBanner();
	}
}
