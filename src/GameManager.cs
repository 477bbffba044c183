using UnityEngine;
using System.Collections;

/// <summary>
/// The game's state across scenes: progress saved through PlayerPrefs, the values of this session,
/// and the rules over the level, gun and objective tables of GameData.
/// </summary>
public class GameManager
{
	public enum eDifficulty
	{
		EASY,
		NORMAL,
		BOSS,
		BOSS_ELITE,
	}
	
	public enum EOption
	{
		Option_General,
	}
	
	public static GameManager instance = new GameManager();
	
	private const int FACEBOOK_BONUS_GP = 300;
	private const int TWITTER_BONUS_GP = 200;
	/// <summary>
	/// A hell gate run earns HELLGATE_BONUS_GP for every HELLGATE_BONUS_KILL kills.
	/// </summary>
	private const int HELLGATE_BONUS_KILL = 50;
	private const int HELLGATE_BONUS_GP = 100;
	
	//Session
	/// <summary>
	/// The set (1-based) of the gun chosen last.
	/// </summary>
	public int Set = 1;
	/// <summary>
	/// The select screen's page: 0 the title page, 1 to 5 the sets, 6 the hell gate.
	/// </summary>
	public int m_iObjective = 0;
	public bool StartSelect = false;
	public string strGun = string.Empty;
	public int CurrentHellGateScore;
	public int BerserkBonusScore;
	public EOption m_eSelectOption;
	public DataAchievement m_DataAchievement = new DataAchievement();
	
	//Saved
	public int UserExp
	{
		get { return PlayerPrefs.GetInt("UserExp"); }
		set { PlayerPrefs.SetInt("UserExp", value); }
	}
	
	public int Gp
	{
		get { return PlayerPrefs.GetInt("Gp"); }
		set { PlayerPrefs.SetInt("Gp", value); }
	}
	
	public int HellGatePlayCount
	{
		get { return PlayerPrefs.GetInt("HellGatePlayCount"); }
		set { PlayerPrefs.SetInt("HellGatePlayCount", value); }
	}
	
	public int HellGateBestScore
	{
		get { return PlayerPrefs.GetInt("HellGateBestScore"); }
		set { PlayerPrefs.SetInt("HellGateBestScore", value); }
	}
	
	/// <summary>
	/// The sets open for play: 1 to PurchaseSet. Set 1 is open from the start.
	/// </summary>
	public int PurchaseSet
	{
		get { return PlayerPrefs.GetInt("PurchaseSet", 1); }
		set { PlayerPrefs.SetInt("PurchaseSet", value); }
	}
	
	public bool SoundOnOFF
	{
		get { return PlayerPrefs.GetInt("SoundOnOFF", 1) == 1; }
		set
		{
			PlayerPrefs.SetInt("SoundOnOFF", value ? 1 : 0);
			AudioListener.volume = value ? 1f : 0f;
		}
	}
	
	/// <summary>
	/// Test mode, a setting that is off unless "Test" is saved as 1.
	/// </summary>
	public bool Test()
	{
		return PlayerPrefs.GetInt("Test") == 1;
	}
	
	//Level
	/// <summary>
	/// The first level whose iScore is not below iExp; past the table, the last level.
	/// </summary>
	public Level GetLevel(int iExp)
	{
		foreach(Level level in GameData.LEVEL)
		{
			if(iExp <= level.iScore)
				return level;
		}
		return GameData.LEVEL[GameData.LEVEL.Length - 1];
	}
	
	public bool IsLastLevel(Level level)
	{
		return level.iId == GameData.LEVEL[GameData.LEVEL.Length - 1].iId;
	}
	
	/// <summary>
	/// How far iExp is into its level, from 0 at the previous level's iScore to 1 at its own.
	/// </summary>
	public float LevelRate(int iExp)
	{
		Level level = GetLevel(iExp);
		int iFrom = (level.iId > 1) ? GameData.LEVEL[level.iId - 2].iScore : 0;
		
		return Mathf.Clamp01((float)(iExp - iFrom) / (level.iScore - iFrom));
	}
	
	//Share
	/// <summary>
	/// True when today's Facebook bonus has been taken.
	/// </summary>
	public bool HasFacebookDayBonus
	{
		get { return PlayerPrefs.GetString("FacebookBonusDay") == Today(); }
	}
	
	public bool HasTwitterDayBonus
	{
		get { return PlayerPrefs.GetString("TwitterBonusDay") == Today(); }
	}
	
	public int GetFaceBookBonus()
	{
		return FACEBOOK_BONUS_GP;
	}
	
	public int GetTwitterBonus()
	{
		return TWITTER_BONUS_GP;
	}
	
	public void CompleteFaceBookFeed()
	{
		CompleteFeed("FacebookBonusDay", FACEBOOK_BONUS_GP);
	}
	
	public void CompleteTwitterFeed()
	{
		CompleteFeed("TwitterBonusDay", TWITTER_BONUS_GP);
	}
	
	/// <summary>
	/// Grants the bonus once a day: the day it was granted is saved under strKey.
	/// </summary>
	private void CompleteFeed(string strKey, int iBonus)
	{
		if(PlayerPrefs.GetString(strKey) != Today())
		{
			Gp += iBonus;
			PlayerPrefs.SetString(strKey, Today());
		}
	}
	
	private static string Today()
	{
		return System.DateTime.Now.ToString("yyyyMMdd");
	}
	
	public void SetFeedBonus(GameObject obj, int iBonus)
	{
		obj.GetComponent<TextMesh>().text = "+" + GameSetting.instance.CommaCount(iBonus) + " GP";
	}
	
	/// <summary>
	/// The button's Bonus child shows while today's bonus is still open.
	/// </summary>
	public void SetFaceBook(GameObject obj)
	{
		SetView(obj.transform.FindChild("Bonus").gameObject, !HasFacebookDayBonus);
	}
	
	/// <summary>
	/// As SetFaceBook. bPosted: a tweet has just been posted, so the bonus is no longer open.
	/// </summary>
	public void SetTwitter(GameObject obj, bool bPosted)
	{
		SetView(obj.transform.FindChild("Bonus").gameObject, !bPosted && !HasTwitterDayBonus);
	}
	
	public void FacebookFeed(FEEDMESSAGE eFeed, string strTitle, string strText, string strImage)
	{
		FacebookAndroid.showPostDialog(strTitle, strText, strImage);
	}
	
	public void TwitterFeed(FEEDMESSAGE eFeed, string strText)
	{
		TwitterAndroid.postUpdate(strText);
	}
	
	public int HellGateClearBonusGp(int iKill)
	{
		return iKill / HELLGATE_BONUS_KILL * HELLGATE_BONUS_GP;
	}
	
	/// <summary>
	/// Shows or hides obj and all its children: their renderers and colliders.
	/// </summary>
	public void SetView(GameObject obj, bool bView)
	{
		if(obj.renderer != null)
			obj.renderer.enabled = bView;
		if(obj.collider != null)
			obj.collider.enabled = bView;
		
		foreach(Transform child in obj.transform)
		{
			SetView(child.gameObject, bView);
		}
	}
	
	//Objective
	/// <summary>
	/// The objectives of a set's group (both 0-based). Group -1 is the set's current group.
	/// </summary>
	public ArrayList GetArrayObjective(int iSet, int iGroup)
	{
		if(iGroup < 0)
			iGroup = GetCurrentGroupNum(iSet);
		
		ArrayList arrObjective = new ArrayList();
		foreach(ObjectiveData sObjectiveData in GameData.OBJECTIVE)
		{
			if(sObjectiveData.iSet == iSet && sObjectiveData.iGroup == iGroup)
				arrObjective.Add(sObjectiveData);
		}
		return arrObjective;
	}
	
	/// <summary>
	/// Per set, the list of its groups' objective lists.
	/// </summary>
	public ArrayList[] TotalObjective()
	{
		ArrayList[] arrSet = new ArrayList[GameData.SET_COUNT];
		for(int i = 0; i < arrSet.Length; i++)
		{
			arrSet[i] = new ArrayList();
			for(int j = 0; j < GameData.GROUP_COUNT; j++)
			{
				arrSet[i].Add(GetArrayObjective(i, j));
			}
		}
		return arrSet;
	}
	
	/// <summary>
	/// The set's first group without its medal; the last group once all medals are held.
	/// </summary>
	public int GetCurrentGroupNum(int iSet)
	{
		for(int i = 0; i < GameData.GROUP_COUNT - 1; i++)
		{
			if(!HasMedal(iSet, i))
				return i;
		}
		return GameData.GROUP_COUNT - 1;
	}
	
	/// <summary>
	/// Awards the medal of every group whose objectives have all succeeded.
	/// </summary>
	public void InitMedal()
	{
		ArrayList[] arrSet = TotalObjective();
		for(int i = 0; i < arrSet.Length; i++)
		{
			for(int j = 0; j < arrSet[i].Count; j++)
			{
				bool bSuccess = true;
				foreach(ObjectiveData sObjectiveData in (ArrayList)arrSet[i][j])
				{
					bSuccess &= sObjectiveData.Success;
				}
				if(bSuccess)
					PlayerPrefs.SetInt("Medal_" + i + "_" + j, 1);
			}
		}
	}
	
	public bool HasMedal(int iSet, int iGroup)
	{
		return PlayerPrefs.GetInt("Medal_" + iSet + "_" + iGroup) == 1;
	}
	
	/// <summary>
	/// The gun-collect step that iCount newly reaches, else 0. The step reported last is saved.
	/// </summary>
	public int ReportGunCollect(int iCount)
	{
		int iStep = 0;
		foreach(int i in GameData.GUN_COLLECT)
		{
			if(iCount >= i)
				iStep = i;
		}
		
		if(iStep <= PlayerPrefs.GetInt("GunCollect"))
			return 0;
		
		PlayerPrefs.SetInt("GunCollect", iStep);
		return iStep;
	}
	
	//Gun
	public GunData GetGunData(string strName)
	{
		foreach(GunData sGunData in GameData.GUN)
		{
			if(sGunData.strName == strName)
				return sGunData;
		}
		return null;
	}
	
	/// <summary>
	/// How many guns of the set (0-based) are bought: "Purchase_" + the gun's name is saved as 1.
	/// </summary>
	public int GetGunPurchaseCount(int iSet)
	{
		int iCount = 0;
		foreach(GunData sGunData in GameData.GUN)
		{
			if(sGunData.iCategory == iSet + 1 && PlayerPrefs.GetInt("Purchase_" + sGunData.strName) == 1)
				iCount++;
		}
		return iCount;
	}
	
	/// <summary>
	/// A gun's stage is open when it is the first of its set, or the stage of the gun before it in
	/// the set is cleared.
	/// </summary>
	public bool CompleteLevel(GunData sGun)
	{
		GunData sPrev = null;
		foreach(GunData sGunData in GameData.GUN)
		{
			if(sGunData == sGun)
				break;
			if(sGunData.iCategory == sGun.iCategory)
				sPrev = sGunData;
		}
		return sPrev == null || IsClear(sPrev);
	}
	
	/// <summary>
	/// A gun's stage is cleared when "Clear_" + its name is saved as 1.
	/// </summary>
	private bool IsClear(GunData sGunData)
	{
		return PlayerPrefs.GetInt("Clear_" + sGunData.strName) == 1;
	}
	
	/// <summary>
	/// How many boss stages of the set (1-based) are cleared.
	/// </summary>
	public int GetSetBossClearCount(int iSet)
	{
		int iCount = 0;
		foreach(GunData sGunData in GameData.GUN)
		{
			if(sGunData.iCategory == iSet && sGunData.iDifficulty >= (int)eDifficulty.BOSS && IsClear(sGunData))
				iCount++;
		}
		return iCount;
	}
}
