/*
 * Runs the hell gate result screen. When returning from the "store" scene, Start only redraws the
 * level, trophy and saved ranking. Otherwise it applies the round: it updates trophy counts,
 * experience and play count, merges the score into a 100-entry ranking saved in PlayerPrefs, and
 * animates the experience gauge. Pending popups are queued in a dictionary keyed "Level", "Reward"
 * and "Trophy"; SetPopUp shows one at a time and disables this script while it is up. Update
 * handles Escape, scrolling of the rank list, and taps on named colliders that change scene, open
 * popups or post social feeds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResultHellGateScript : MonoBehaviour
{
    /// <summary>
    /// Length of the saved private ranking. SetRank, SetPrivateRank and ViewPrivatePosition each
    /// loop over exactly this many entries.
    /// </summary>
    private const int MAX_PRIVATE_RANK = 100;
    private const int MAX_WORLD_RANK = 100;
    /// <summary>
    /// Number of rank rows visible before SetPrivatePosition starts shifting the list to keep the
    /// player's row in view.
    /// </summary>
    private const int MAX_VIEW_RANK = 6;
    /// <summary>
    /// Rank rows are laid out downward, 44 units apart. SetPrivatePosition scrolls by the same 44
    /// per row.
    /// </summary>
    private const float HEIGHT_RANK = -44f;

    public GameObject m_objPopUpGrade;
    public GameObject m_objPopUpReward;
    public GameObject m_objPopUpTrophy;
    private GameObject m_objPrivateRankList;
    private GameObject m_objWorldRankList;
    private int m_iMyPrivateRank;
    private int m_iMyWorldRank;
    private int m_iWorldRankCount;

    public bool bTestLevel;
    public bool bTestHellReward;
    public bool bTestTrophy;
    public GameObject m_objTextPrivateRank;
    public GameObject m_objTextPrivateKilled;
    public GameObject m_objTextWorldRank;
    public GameObject m_objTextWorldKilled;
    private GameObject m_objBackLeft;
    private GameObject m_objBackRight;
    private GameObject m_objBarUp;
    private GameObject m_objBarLow;
    private GameObject m_objBar;
    private GameObject m_objLvGauge;
    private GameObject m_objPrivateRankBar;
    private GameObject m_objWorldRankBar;
    private GameObject m_objScore;
    private GameObject m_objInfo;
    private GameObject m_objFaceBook;
    private GameObject m_objTwitter;
    public GameObject m_objFeedBonus;

    public AudioClip m_sndSelect;
    public AudioClip m_sndResult;
    public AudioClip m_sndSns;

    /// <summary>
    /// Raised by StartGaugeAnimation and cleared by UpdateGauge once the fill reaches its target.
    /// </summary>
    private bool m_bStartGauge;

    /// <summary>
    /// Seconds the gauge takes to reach its target, whatever that target is.
    /// </summary>
    public float m_fGaugeTime = 0.5f;
    /// <summary>
    /// Current gauge fill as a level rate, advanced from 0 toward LevelRate(m_iAfterExp).
    /// </summary>
    private float m_fGaugeAni;
    /// <summary>
    /// The gauge's full-width x scale, captured in SetBarGauge and multiplied by the fill rate
    /// every frame.
    /// </summary>
    private float m_fRefGauge;

    /// <summary>
    /// Set when a level-up popup is queued. SetScript then shows the GradeParticle object every
    /// time the script is re-enabled.
    /// </summary>
    private bool m_bGradeEffect;

    private int m_iScore;
    private int m_iPreExp;
    private int m_iAfterExp;
    private int m_iTrophy;

    /// <summary>
    /// Queue of pending popups in which only key presence matters; the bool value is never read.
    /// Every Add is guarded by ContainsKey, so queuing the same popup twice does not throw.
    /// </summary>
    Dictionary<string, bool> m_arrPopUp = new Dictionary<string, bool>();
    Vector3 m_vFirst = new Vector3(423, 60, -2);
    /// <summary>
    /// Private score table, ordered highest first after SetPrivateRank. SetRank replaces it with
    /// the array loaded from PlayerPrefs.
    /// </summary>
    int[] m_arrRank = new int [MAX_PRIVATE_RANK];

    /// <summary>
    /// Restores the normal time scale, because UpdateGauge advances with Time.deltaTime and would
    /// stall at zero.
    /// </summary>
    void    Init()
    {
        Time.timeScale = 1.0f;
        m_bStartGauge = false;
    }

    /// <summary>
    /// Computes post-round experience and queues the level-up popup when it passes the current
    /// level's iScore. Example: pre-round 900, score 300 and iScore 1000 give 1200, so "Level" is
    /// queued.
    /// </summary>
    void SetTitleRank()
    {
        m_iPreExp = GameManager.instance.UserExp;

        Level levelData = GameManager.instance.GetLevel(m_iPreExp);

		// On the last level, experience grows only while it is still below that level's iScore;
		// once reached, it stays at m_iPreExp.
		if (GameManager.instance.IsLastLevel(levelData))
		{
			m_iAfterExp = m_iPreExp;

			if (levelData.iScore > m_iPreExp)
			{
				m_iAfterExp = m_iScore + m_iPreExp;

				if (m_iAfterExp > levelData.iScore)
				{
					if (!m_arrPopUp.ContainsKey("Level"))
						m_arrPopUp.Add("Level", true);
				}
			}
		}
		else
		{
			m_iAfterExp = m_iScore + m_iPreExp;

			if (m_iAfterExp > levelData.iScore)
			{
				if (!m_arrPopUp.ContainsKey("Level"))
					m_arrPopUp.Add("Level", true);
			}
		}

        SetLevelView(m_iPreExp);
        // m_fGaugeAni is still 0 here, so this mainly records the full gauge scale in m_fRefGauge
        // and sets the bar to LevelRate(0) before the animation starts.
        SetBarGauge((int)m_fGaugeAni);

        // Stored only after the view was drawn from pre-round experience. SetPopUp later redraws
        // the level from this value when the level popup opens.
        GameManager.instance.UserExp = m_iAfterExp;
    }

    /// <summary>
    /// Both Facebook events lead to SuccessFacebook and both Twitter events lead to SuccessTwitter.
    /// OnDisable removes each subscription made here.
    /// </summary>
    void OnEnable()
    {
        GameSetting.instance.DestroyAd();

        SocialNetworkingManager.facebookDialogCompleted             += CompleteFaceBookFeed;
        SocialNetworkingManager.twitterPost                         += CompleteTwitterFeed;

        FacebookAndroidManager.dialogDidSucceedEvent                += RequestSucceededFacebook;
        TwitterAndroidManager.requestSucceededEvent                 += RequestSucceededTwitter;
    }

    /// <summary>
    /// This also runs whenever SetScript(false) disables the component, so while a popup is open
    /// the social handlers are unsubscribed and S_PRESCENE is already set.
    /// </summary>
    void OnDisable()
    {
        GameSetting.instance.S_PRESCENE = "ResultHellGate";
        
        SocialNetworkingManager.facebookDialogCompleted             -= CompleteFaceBookFeed;
        SocialNetworkingManager.twitterPost                         -= CompleteTwitterFeed;
        
        FacebookAndroidManager.dialogDidSucceedEvent                -= RequestSucceededFacebook;
        TwitterAndroidManager.requestSucceededEvent                 -= RequestSucceededTwitter;
    }
    
    void CompleteFaceBookFeed()
    {
        SuccessFacebook();
    }
	
    void CompleteTwitterFeed()
    {
        SuccessTwitter();
    }
    
    void RequestSucceededFacebook()
    {
        SuccessFacebook();
    }
    
    void RequestSucceededTwitter(object response)
    {
        SuccessTwitter();
    }

    /// <summary>
    /// If the day's Facebook bonus has not been given, spawns the feed-bonus object for 2 seconds
    /// showing GetFaceBookBonus; otherwise it only plays the share sound. Either way the feed is
    /// recorded and the button refreshed.
    /// </summary>
    void SuccessFacebook()
    {
        if (!GameManager.instance.HasFacebookDayBonus)
        {
            
            GameObject objFeedBonus = (GameObject)Instantiate(m_objFeedBonus);
            GameManager.instance.SetFeedBonus(objFeedBonus, GameManager.instance.GetFaceBookBonus());
            Destroy(objFeedBonus, 2.0f);
        }
        else
        {
            audio.clip = m_sndSns;
            audio.Play();
        }
        
        GameManager.instance.CompleteFaceBookFeed();
        GameManager.instance.SetFaceBook(m_objFaceBook);
    }
    
    /// <summary>
    /// Same flow as SuccessFacebook, using the Twitter bonus, completion call and button.
    /// </summary>
    void SuccessTwitter()
    {
        if (!GameManager.instance.HasTwitterDayBonus)
        {
            GameObject objFeedBonus = (GameObject)Instantiate(m_objFeedBonus);
            GameManager.instance.SetFeedBonus(objFeedBonus, GameManager.instance.GetTwitterBonus());
            Destroy(objFeedBonus, 2.0f);
        }
        else
        {
            audio.clip = m_sndSns;
            audio.Play();
        }

        GameManager.instance.CompleteTwitterFeed();
        GameManager.instance.SetTwitter(m_objTwitter, true);
    }

    /// <summary>
    /// Sets the overlay to FADE_START, then fades toward FADE_END over 1.5 seconds.
    /// </summary>
    void    FadeIn()
    {
        CameraFade sFade = GetComponent<CameraFade>();
        sFade.SetScreenOverlayColor(GameSetting.instance.FADE_START);
        sFade.StartFade(GameSetting.instance.FADE_END, 1.5f);
    }
    
    /// <summary>
    /// Shows at most one queued popup per call, in the fixed priority Level, Reward, Trophy,
    /// removing its key and disabling this script. With an empty queue it refreshes GP, re-enables
    /// the script and plays the result sound.
    /// </summary>
    void SetPopUp()
    {
        if (0 < m_arrPopUp.Count)
        {
            if (m_arrPopUp.ContainsKey("Level"))
            {
                m_objPopUpGrade.SendMessage("SetControl", gameObject);
                m_objPopUpGrade.SendMessage("SetScript", true);
                SetScript(false);
                m_arrPopUp.Remove("Level");
                // UserExp already holds post-round experience, so the level name and icon switch
                // to the new level as the popup opens.
                SetLevelView(GameManager.instance.UserExp);
            }
            else if (m_arrPopUp.ContainsKey("Reward"))
            {
                m_objPopUpReward.SendMessage("SetControl", gameObject);
                m_objPopUpReward.SendMessage("SetScript", true);
                SetScript(false);
                m_arrPopUp.Remove("Reward");
            }
            else if (m_arrPopUp.ContainsKey("Trophy"))
            {
                m_objPopUpTrophy.SendMessage("SetTrophy", m_iTrophy);
                m_objPopUpTrophy.SendMessage("SetControl", gameObject);
                m_objPopUpTrophy.SendMessage("SetScript", true);
                SetScript(false);

                // Places the trophy popup at a fixed local position and restarts its animation
                // from the beginning.
                m_objPopUpTrophy.transform.localPosition = new Vector3(0, 0, 80);
                m_objPopUpTrophy.animation.Stop();
                m_objPopUpTrophy.animation.Play();
                
                m_arrPopUp.Remove("Trophy");
            }
        }
        else
        {
            ChangeGp();
            SetScript(true);

            audio.clip = m_sndResult;
            audio.Play();
        }
    }
    
    /// <summary>
    /// Acts only in GameManager test mode, where inspector flags force popups. The reward test also
    /// overwrites the kill count with 70, and the trophy test increments the count of trophy 0 the
    /// first time it queues.
    /// </summary>
    void TestPopUp()
    {
        if (GameManager.instance.Test())
        {
            if (bTestLevel)
            {
                if (!m_arrPopUp.ContainsKey("Level"))
                    m_arrPopUp.Add("Level", true);
            }
            
            if (bTestHellReward)
            {
                ZombieManagerScript.ResultGameData.iCountZombieKill = 70;

                if (!m_arrPopUp.ContainsKey("Reward"))
                    m_arrPopUp.Add("Reward", true);
            }
            
            if (bTestTrophy)
            {
                m_iTrophy = 0;
                
                if (!m_arrPopUp.ContainsKey("Trophy"))
                {
                    m_arrPopUp.Add("Trophy", true);
                    SetTrophyData();
                }
            }
        }
    }

    /// <summary>
    /// Redraws the trophy icon for the current score without changing trophy counts or the popup
    /// queue. The texture suffix is the index plus one, so -1 loads "Trophy_0" and 2 loads
    /// "Trophy_3".
    /// </summary>
    void ChangeTrophy()
    {
        m_iScore = GameManager.instance.CurrentHellGateScore;
        m_iTrophy = GameSetting.instance.GetScoreTrophy(m_iScore);
        
        m_objBarUp.transform.FindChild("Trophy").renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/Trophy/Trophy_" + (m_iTrophy + 1).ToString());
        // A negative trophy index means no trophy, so the glow object and both of its children are
        // hidden.
        if (0 > m_iTrophy)
        {
            GameObject objTrophyGlow = m_objBarUp.transform.FindChild("TrophyGlow").gameObject;
            
            objTrophyGlow.active = false;
            objTrophyGlow.transform.FindChild("TrophyGlowA").active = false;
            objTrophyGlow.transform.FindChild("TrophyGlowB").active = false;
        }
    }
    
    /// <summary>
    /// A positive clear bonus for the kill count queues the reward popup.
    /// </summary>
    void SetScore()
    {
        if (0 < GameManager.instance.HellGateClearBonusGp(ZombieManagerScript.ResultGameData.iCountZombieKill))
        {
            if (!m_arrPopUp.ContainsKey("Reward"))
                m_arrPopUp.Add("Reward", true);
        }

        m_iScore = GameManager.instance.CurrentHellGateScore;
        m_iTrophy = GameSetting.instance.GetScoreTrophy(m_iScore);

        m_objBarUp.transform.FindChild("Trophy").renderer.material.mainTexture = (Texture2D)Resources.Load("Textures/Trophy/Trophy_" + (m_iTrophy + 1).ToString());

        int[] arrTrophy = GameSetting.instance.TrophyData;
        // For a valid trophy index, the popup is queued only when the stored count is still 0,
        // before SetTrophyData increments it, which makes it the first time that trophy is earned.
        if (0 <= m_iTrophy)
        {
            if (0 == arrTrophy[m_iTrophy])
            {
                if (!m_arrPopUp.ContainsKey("Trophy"))
                    m_arrPopUp.Add("Trophy", true);
            }
            
            SetTrophyData();
        }
        else
        {
            GameObject objTrophyGlow = m_objBarUp.transform.FindChild("TrophyGlow").gameObject;

            objTrophyGlow.active = false;
            objTrophyGlow.transform.FindChild("TrophyGlowA").active = false;
            objTrophyGlow.transform.FindChild("TrophyGlowB").active = false;
        }
    }

    /// <summary>
    /// Increments the stored count for m_iTrophy and writes the whole array back. m_iTrophy must be
    /// a valid index; both callers pass 0 or more.
    /// </summary>
    void    SetTrophyData()
    {
        int[] arrTrophy = GameSetting.instance.TrophyData;
        
        arrTrophy[m_iTrophy]++;

        GameSetting.instance.TrophyData = arrTrophy;
    }
    
    /// <summary>
    /// Re-enables the script and plays the default result animation.
    /// </summary>
    void    LateSetPopUp()
    {
        SetScript(true);
        animation.Play("UI_resulthellgate_default");
    }

    // Use this for initialization
    void    Start()
    {
        Init();

        SetObject();

        GameManager.instance.SetFaceBook(m_objFaceBook);
        GameManager.instance.SetTwitter(m_objTwitter, false);

        // Returning from the store skips all round bookkeeping: experience, trophy counts, play
        // count and ranking are only redrawn, not updated again.
        if ("store" == GameSetting.instance.S_PRESCENE)
        {
            animation.Play("UI_resulthellgate_default");
            
            m_iAfterExp = GameManager.instance.UserExp;
            SetLevelView(m_iAfterExp);
            // Here the bar is scaled straight to the stored experience's rate, with no animation.
            SetBarGauge(m_iAfterExp);

            ChangeTrophy();
            SetRank();
            ViewPrivatePosition();
        }
        else
        {
            // Order matters. SetScore sets the m_iScore that SetTitleRank adds to experience, and
            // SetTitleRank's SetBarGauge records the reference scale that UpdateGauge needs once
            // StartGaugeAnimation raises the flag.
            SetScore();
            // Incremented before SetTitle displays the play count.
            GameManager.instance.HellGatePlayCount++;
            SetTitleRank();
            StartGaugeAnimation();
            SetPrivateRank();
            animation.Play("UI_resulthellgate");
            // Runs after SetScore and SetTitleRank have queued their popups.
            StartAllCheck();
        }
        
        // Runs on both paths, so the scores, GP and round info are always redrawn.
        SetTitle();
    }
    
    void    StartAllCheck()
    {
        TestPopUp();
        
        // A queued level-up makes every later SetScript(true) show the grade particle.
        if (m_arrPopUp.ContainsKey("Level"))
        {
            m_bGradeEffect = true;
        }

        SetPopUp();
    }

    /// <summary>
    /// Shows the localized name of the level reached at this experience and loads its icon from
    /// "Textures/Level/Level_" plus the level id.
    /// </summary>
    void    SetLevelView(int iExp)
    {
        Level level = GameManager.instance.GetLevel(iExp);

        ExText sLevelText = m_objBar.transform.FindChild("Text_Lv").GetComponent<ExText>();
        sLevelText.SetText(Language.Get(level.strLevel));

        GameObject objIcon = m_objBar.transform.FindChild("UI_icon").gameObject;
        string strModeImage = "Textures/Level/Level_" + level.iId.ToString();
        objIcon.renderer.material.mainTexture = (Texture2D)Resources.Load(strModeImage);
    }

    /// <summary>
    /// Reads the current x scale as the full-width reference, then scales it by LevelRate(iExp). It
    /// must therefore run while the gauge is still at full width.
    /// </summary>
    void    SetBarGauge(int iExp)
    {
        m_fRefGauge = m_objLvGauge.transform.localScale.x;

        Vector3 scale = m_objLvGauge.transform.localScale;
        scale.x = m_fRefGauge * GameManager.instance.LevelRate(iExp);
        m_objLvGauge.transform.localScale = scale;
    }

    /// <summary>
    /// Resolves children by fixed hierarchy names, so Start calls it before anything that uses
    /// these fields. A missing child makes FindChild return null and the .gameObject access throws.
    /// </summary>
    void    SetObject()
    {
        m_objBackLeft = transform.FindChild("back1").gameObject;
        m_objBackRight = transform.FindChild("back2").gameObject;
        m_objBarUp = transform.FindChild("Bar_Upper").gameObject;
        m_objBar = m_objBackRight.transform.FindChild("Level").gameObject;
        m_objScore = m_objBarUp.transform.FindChild("Score").gameObject;
        m_objLvGauge = m_objBar.transform.FindChild("UI_result_exp").gameObject;
        m_objInfo = m_objBackRight.transform.FindChild("Info").gameObject;
        m_objPrivateRankList = m_objBackLeft.transform.FindChild("TextRank").gameObject;
        m_objPrivateRankBar = m_objPrivateRankList.transform.FindChild("YourRankBar").gameObject;
        m_objFaceBook = m_objBarUp.transform.FindChild("Facebook").FindChild("Facebook").gameObject;
        m_objTwitter = m_objBarUp.transform.FindChild("Twitter").FindChild("Twitter").gameObject;
    }

    void    SetTitle()
    {
        string strBestScore = GameSetting.instance.CommaCount(GameManager.instance.HellGateBestScore);
        string strCurScore = GameSetting.instance.CommaCount(GameManager.instance.CurrentHellGateScore);
        m_objScore.transform.FindChild("Text_HellGateHighScore").GetComponent<TextMesh>().text = strBestScore;
        m_objScore.transform.FindChild("Text_HellGateOver").GetComponent<TextMesh>().text = strCurScore;

        // The "new" marker stays visible when the current score ties or beats the best. On the
        // play path SetPrivateRank has already raised the best to the ranking's top entry.
        if (GameManager.instance.CurrentHellGateScore < GameManager.instance.HellGateBestScore)
        {
            m_objScore.transform.FindChild("Text_HellGateNew").active = false;
        }

        ChangeGp();
       
        m_objInfo.transform.FindChild("Text_NumKill").GetComponent<TextMesh>().text = GameSetting.instance.CommaCount(ZombieManagerScript.ResultGameData.iCountZombieKill);
        m_objInfo.transform.FindChild("Text_NumPlayCount").GetComponent<TextMesh>().text = GameSetting.instance.CommaCount(GameManager.instance.HellGatePlayCount);
        m_objInfo.transform.FindChild("Text_NumBonusScore").GetComponent<TextMesh>().text = GameSetting.instance.CommaCount(GameManager.instance.BerserkBonusScore);
    }

    void ChangeGp()
    {
        m_objBarUp.transform.FindChild("Text_NumGp").GetComponent<TextMesh>().text = GameSetting.instance.CommaCount(GameManager.instance.Gp);
    }

    void    StartGaugeAnimation()
    {
        m_bStartGauge = true;
        m_fGaugeAni = 0.0f;
    }

    /// <summary>
    /// On first run, saves 100 zeros under the key, then always reloads m_arrRank from PlayerPrefs.
    /// m_iMyPrivateRank starts at 100, an index no row matches, until ViewPrivatePosition finds the
    /// score.
    /// </summary>
    void    SetRank()
    {
        m_iMyPrivateRank = MAX_PRIVATE_RANK;
        
        if (false == PlayerPrefs.HasKey("PrivateHellGateAllRank"))
        {
            for(int i = 0; i < MAX_PRIVATE_RANK; i++)
            {
                m_arrRank[i] = 0;
            }

            PlayerPrefsX.SetIntArray("PrivateHellGateAllRank", m_arrRank);
        }
        
        m_arrRank = PlayerPrefsX.GetIntArray("PrivateHellGateAllRank");
    }
    
    /// <summary>
    /// Merges the current score, and the best score if it is missing, into the saved list, sorts it
    /// descending and keeps the top 100. Example: saved [500, 300, 0, …], current 400 and best 500
    /// give [500, 400, 300, 0, …], and the last entry drops off.
    /// </summary>
    void    SetPrivateRank()
    {
        SetRank();

        ArrayList arrList = new ArrayList();
        
        arrList.Add(GameManager.instance.CurrentHellGateScore);

        for (int i = 0; i < MAX_PRIVATE_RANK; i++)
        {
            arrList.Add(m_arrRank[i]);
        }
            
        bool bExist = false;

        // The current score is also compared, so a best score equal to this round's score is not
        // added twice.
        foreach(int iValue in arrList)
        {
            if (iValue == GameManager.instance.HellGateBestScore)
            {
                bExist = true;
                break;    
            }
        }

        if (false == bExist)
        {
            arrList.Add(GameManager.instance.HellGateBestScore);
        }

        // Sort plus Reverse puts the ints in descending order.
        arrList.Sort();
        arrList.Reverse();

        for (int i = 0; i < MAX_PRIVATE_RANK; i++)
        {
            m_arrRank[i] = (int)arrList[i];
        }

        // The best score becomes the top entry of the merged ranking.
        GameManager.instance.HellGateBestScore = m_arrRank[0];

        PlayerPrefsX.SetIntArray("PrivateHellGateAllRank", m_arrRank);

        ViewPrivatePosition();
    }   

    void    ViewPrivatePosition()
    {
        // Picks the first entry equal to the current score. If none matches, the index stays at
        // 100 and no row is highlighted.
        for (int i = 0; i < MAX_PRIVATE_RANK; i++)
        {
            if (m_arrRank[i] == GameManager.instance.CurrentHellGateScore)
            {
                m_iMyPrivateRank = i;
                break;
            }
        }

        // Builds 100 pairs of rank and score labels, each row 44 units below the previous one.
        for (int i = 0; i < MAX_PRIVATE_RANK; i++)
        {
            GameObject objRank = (GameObject)Instantiate(m_objTextPrivateRank);
            objRank.transform.parent = m_objPrivateRankList.transform;
            objRank.transform.localPosition = new Vector3(-110, -4 + HEIGHT_RANK * i);
            objRank.transform.localScale = new Vector3(8f, 8.6f, 1);

            // Row index i is shown as rank i + 1 followed by the suffix from GetRankString.
            int iRank = i + 1;
            objRank.GetComponent<TextMesh>().text = iRank.ToString() + GameSetting.instance.GetRankString(iRank);
            
            GameObject objKillCount = (GameObject)Instantiate(m_objTextPrivateKilled);
            objKillCount.transform.parent = m_objPrivateRankList.transform;
            objKillCount.transform.localPosition = new Vector3(122, -4 + HEIGHT_RANK * i);
            objKillCount.transform.localScale = new Vector3(8f, 8f, 1);

            // The highlight bar is reparented onto the player's score label, which is also tinted.
            if (m_iMyPrivateRank == i)
            {
                m_objPrivateRankBar.transform.parent = objKillCount.transform;
                m_objPrivateRankBar.transform.localPosition = new Vector3(-16, 0.33f, 1);
                objKillCount.renderer.material.color = new Color(33 / 255f, 239 / 255f, 237 / 255f);
            }

            objKillCount.GetComponent<TextMesh>().text = m_arrRank[i].ToString();
        }

        SetPrivatePosition();
    }

    /// <summary>
    /// Ranks in the first six rows leave the list in place. Otherwise it moves up 44 per row beyond
    /// six, so the player's row sits in the sixth visible slot. Example: index 9 shifts by (9 + 1 −
    /// 6) × 44 = 176.
    /// </summary>
    void    SetPrivatePosition()
    {
        if (MAX_VIEW_RANK > m_iMyPrivateRank)
        {
            m_objPrivateRankList.transform.localPosition += new Vector3(0, 0, 0);
        }
        else
        {
            m_objPrivateRankList.transform.localPosition += new Vector3(0, (m_iMyPrivateRank + 1 - MAX_VIEW_RANK) * 44);
        }
    }

    /// <summary>
    /// Toggling enabled also starts or stops Update and fires OnEnable or OnDisable. Enabling shows
    /// the view, shows the grade particle if a level-up was queued, and plays the animation.
    /// </summary>
    void    SetScript(bool bOn)
    {
        enabled = bOn;

        if (true == bOn)
        {
            GameManager.instance.SetView(this.gameObject, true);

            if (true == m_bGradeEffect)
            {
                m_objBar.transform.FindChild("GradeParticle").active = true;
            }
            
            animation.Play();
        }
        else
        {
            animation.Stop();
            GameManager.instance.SetView(this.gameObject, false);
        }
    }

    /// <summary>
    /// Fills at a constant speed so the target is reached after m_fGaugeTime seconds. Example: a
    /// target rate of 0.8 with 0.5 s gives 1.6 per second; the fill is clamped at 0.8 and the flag
    /// is then cleared.
    /// </summary>
    void    UpdateGauge()
    {
        if (true == m_bStartGauge)
        {
            float fScoreRate = GameManager.instance.LevelRate(m_iAfterExp);
            
            float fRateSpeed = fScoreRate / m_fGaugeTime;

            m_fGaugeAni += fRateSpeed * Time.deltaTime;
            
            if (m_fGaugeAni >= fScoreRate)
            {
                m_fGaugeAni = fScoreRate;
                m_bStartGauge = false;
            }

            Vector3 scale = m_objLvGauge.transform.localScale;
            scale.x = m_fRefGauge * m_fGaugeAni;
            m_objLvGauge.transform.localScale = scale;
        }
    }

    /// <summary>
    /// Clamps the list's y to the range 80 to 4216 and keeps x and z. For example, 5000 becomes
    /// 4216 and 20 becomes 80.
    /// </summary>
    void    SetPrivateRankPosition(Vector3 vPos)
    {
        if (vPos.y <= 80.0f)
        {
            vPos.y = 80.0f;
        }

        float fCalcSize = 4216.0f;

        if (vPos.y >= fCalcSize)
        {
            vPos.y = fCalcSize ;
        }
        
        m_objPrivateRankList.transform.localPosition = vPos;       
    }

    /// <summary>
    /// Only the "Select" destination calls ProgressLoad before the transition starts.
    /// </summary>
    void    StarNextLevel(string strNextScene)
    {
        if(strNextScene == "Select")
        {
            GameSetting.instance.ProgressLoad();
        }

        StartCoroutine(NextLevel(strNextScene));
    }

    /// <summary>
    /// Disables the script first so Update stops taking input, then fades toward FADE_START over
    /// 0.3 s and loads the scene asynchronously. The coroutine keeps running even though the
    /// component is disabled.
    /// </summary>
    protected  IEnumerator NextLevel(string strScene)
    {
        SetScript(false);
        
        CameraFade sFade = GetComponent<CameraFade>();
        sFade.StartFade(GameSetting.instance.FADE_START, 0.3f);

        AsyncOperation async = Application.LoadLevelAsync(strScene);
        yield return async;  
    }

    void Quit()
    {
        audio.clip = m_sndSelect;
        audio.Play();

        StarNextLevel("Select");
    }
    
    // Update is called once per frame
    void    Update()
    {        
        // Escape quits to the select scene and skips the rest of the frame, including the gauge
        // update.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Quit();
            return;
        }
        else
        {
            UpdateGauge();
        }

        // Only the first touch is read.
        if (0 < iPhoneToMouse.touchCount)
        {
            iPhoneToMouse.pos touch = iPhoneToMouse.GetTouch(0);
            
            if ((touch.phase == TouchPhase.Moved) ||
                (touch.phase == TouchPhase.Stationary))
            {
                // Drags on the left half of the screen scroll the rank list by twice the finger's
                // vertical movement.
                if (Screen.width / 2 > touch.position.x)
                {
                    Vector3 vPos = m_objPrivateRankList.transform.localPosition;
                    vPos.y += touch.deltaPosition.y * 2;
                    SetPrivateRankPosition(vPos);
                }
            }

            if (touch.phase == TouchPhase.Ended)
            {
                RaycastHit sHit;
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                // On release, the name of the collider hit by a ray from the main camera chooses
                // the action. Each name is tested in turn, and only Store returns early.
                if (Physics.Raycast(ray, out sHit))
                {
                    if ("Revenge" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();

                        StarNextLevel(GameSetting.instance.SCENE_GAME);
                    }
                    
                    if ("Quit" == sHit.collider.gameObject.name)
                    {
                        Quit();
                    }
                    
                    if ("Store" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();

                        StarNextLevel("store");
                        return;
                    }
                    
                    if ("LeaderBoard" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();

                        LeaderBoardManager.instance.ShowLeaderBoard();
                    }
                    
                    if ("Berserk" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();

                        // Opens the popup 20 units in front of the main camera, passes it this
                        // GameObject through SetControl, and disables this script while it is
                        // open.
                        GameObject objPopUp = (GameObject)Instantiate(Resources.Load("Common/Popup/HellGateUpgrade"));
                        objPopUp.transform.parent = Camera.main.transform;
                        objPopUp.transform.localPosition = new Vector3(0, 0, 20);
                        SetScript(false);
                        objPopUp.SendMessage("SetControl", this.gameObject);
                    }

                    if ("Trophy" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();

                        GameObject objPopUp = (GameObject)Instantiate(Resources.Load("Common/Popup/TrophyListPopUp"));
                        objPopUp.transform.parent = Camera.main.transform;
                        objPopUp.transform.localPosition = new Vector3(0, 0, 20);
                        objPopUp.SendMessage("SetControl", this.gameObject);
                        SetScript(false);
                    }
                    
                    if ("Facebook" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();
                        
                        string strTitle = "Hell Gate Score";
                        string strFeed = Language.Get("result_hellgate_feed1") + GameSetting.instance.CommaCount(ZombieManagerScript.ResultGameData.iCountZombieKill) + Language.Get("result_hellgate_feed2") + GameSetting.instance.CommaCount(GameManager.instance.CurrentHellGateScore) + Language.Get("result_hellgate_feed3");

                        GameManager.instance.FacebookFeed(FEEDMESSAGE.FEED_HELLGATE, strTitle, strFeed, string.Empty);

                        // In test mode the success handler runs immediately, so the bonus flow
                        // works without a real post.
                        if (GameManager.instance.Test())
                        {
                            CompleteFaceBookFeed();
                        }
                    }
                    
                    if ("Twitter" == sHit.collider.gameObject.name)
                    {
                        audio.clip = m_sndSelect;
                        audio.Play();
                        
                        string strFeed = Language.Get("result_hellgate_feed1") + GameSetting.instance.CommaCount(ZombieManagerScript.ResultGameData.iCountZombieKill) + Language.Get("result_hellgate_feed2") + GameSetting.instance.CommaCount(GameManager.instance.CurrentHellGateScore) + Language.Get("result_hellgate_feed3");

                        GameManager.instance.TwitterFeed(FEEDMESSAGE.FEED_HELLGATE, strFeed);
                        
                        if (GameManager.instance.Test())
                        {
                            CompleteTwitterFeed();
                        }
                    }
                }
            }            
        }
    }
}
