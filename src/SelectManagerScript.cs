/*
 * Drives a horizontally paged selection screen. The object follows a finger drag across pages one
 * screen width apart, then snaps to a neighbouring page or back to where it was. Short taps are
 * raycast and dispatched by tag or object name to popups, scene loads and settings toggles. Update
 * runs either the scroll animation (while m_bScroll is set) or input handling, so touches are
 * ignored until a scroll lands. basicPosition is the resting page and m_iObjective its page
 * number; OnDisable writes both back to GameManager and the static m_vLastPosition, so popups
 * pause the screen through SetScript(false) and resume it with SetScript(true), which reruns Init.
 */
using UnityEngine;
using System.Collections;

public class SelectManagerScript : MonoBehaviour
{
	/// <summary>
	/// Experience amount whose level is the minimum level CanHellGate accepts when no boss has been
	/// cleared.
	/// </summary>
	private const int HELLGATE_MINLEVEL_EXP = 700000;
	public const int HELLGATE_MINLEVEL = 8;
	/// <summary>
	/// Page number on which UpdateScroll plays the update notice; it has the same value as
	/// HELLGATE_SET.
	/// </summary>
	private const int UPDATE_NOTICE_PAGE = 6;
	public const int HELLGATE_SET = 6;
	/// <summary>
	/// Indices into a two-element button array used by SetButton: the off button at 0, the on
	/// button at 1.
	/// </summary>
	private const int OFF_BUTTON = 0;
	private const int ON_BUTTON = 1;
	/// <summary>
	/// SetState reads the old value before it overwrites it.
	/// </summary>
	private SelectState m_eSelectState;
	private Vector3 FIRST_POSITION = new Vector3(240f, -160f, -100f);
	/// <summary>
	/// X of the hell gate page, HELLGATE_SET screen widths right of FIRST_POSITION;
	/// GoHellGateScroll targets it. With a width of 480 it is 240 + 2880 = 3120, the same as RightX
	/// after Awake.
	/// </summary>
	public static Vector3 LAST_POSITION = new Vector3(240f + GameSetting.SCREEN_WIDTH * HELLGATE_SET, -160.0f, -100f);
	
	public GameObject m_objControlWeaponPopUp;
	public GameObject m_objControlBar;
	public GameObject m_objControlBarScroll;	

	private bool bMoved;
	private bool bTouchMoved;
	
	private float deltaX = 0f;
	private float deltaY = 0f;
	/// <summary>
	/// Duration in seconds of every snap started by a touch release; Scroll divides the distance by
	/// it, so the speed varies and the time does not.
	/// </summary>
	public float MovingTime;
	
	/// <summary>
	/// Resting position of the current page; drags are offset from it and every scroll ends exactly
	/// on it.
	/// </summary>
	private Vector3 basicPosition;
	private Vector2 touchPosition;
	private float fUpPosition;
	/// <summary>
	/// LeftX and RightX clamp both drags and page moves; LeftX is the first page's x, and RightX is
	/// set by IncreasePageCount.
	/// </summary>
	private float LeftX;
	private float RightX;
	
	public float MaxDeltaMoveX = 0f;
 	
	private int iCountPage = 0;
	
	public AudioClip m_sndSelect;
	
	/// <summary>
	/// Seconds accumulated by Update while enabled; used only to time a touch for the flick test.
	/// </summary>
	private float m_fTime = 0f;
	
	private bool m_bScroll = false;
	
	private float m_fScrollSpeed;
	
	private float m_fTouchTime;
	
	/// <summary>
	/// +1 or -1 for UpdateScroll; it must be set before Scroll is called, because Scroll only sets
	/// the speed.
	/// </summary>
	private int m_iDir;
	
	/// <summary>
	/// Page number starting at 0; when a gun is picked it becomes GameManager.Set.
	/// </summary>
	private int	m_iObjective;
	
	private TextMesh m_txtObjective;
	
	private bool m_bTouch;
	/// <summary>
	/// Minimum release distance for a quick flick to change page.
	/// </summary>
	public float m_fTouchMove;
	
	public GameObject m_objOption;
	
	public PopUpScript m_sPopUpMessage;
	
	public GameObject m_objPopUpMedal;
	public GameObject m_objPopUpGunInfo;
	
	public GameObject m_objObjective;
	
	public GameObject m_objFacebook;
	
	GameObject m_objPopUpAchievement;
	
	public GameObject m_objUpdateNotice;
	
	
	public GameObject[] m_arrSound;
		
 	void FadeIn()
	{
		// Starts from FADE_START and fades to FADE_END over 1.5 s; NextLevel later fades back
		// toward FADE_START.
		CameraFade FadeScript = GetComponent<CameraFade>();
		
		FadeScript.SetScreenOverlayColor(GameSetting.instance.FADE_START);
		FadeScript.StartFade(GameSetting.instance.FADE_END, 1.5f);
	}
	
	private void SetState(SelectState sState)
	{
		// No case here does any work; only the switch on the new state acts.
		switch(m_eSelectState)
		{
			case SelectState.SelectMenu:
			{
				break;
			}
			case SelectState.SelectGun:
			{
				break;
			}
		}	
		
		switch(sState)
		{
			case SelectState.SelectMenu:
			{
				GameManager.instance.SetView(m_objControlBar, true);

				// Medals are re-initialised before SetMedal, so the bar shows current GameManager
				// data.
				GameManager.instance.InitMedal();
				m_objControlBar.SendMessage("SetMedal");
				m_objControlBar.SendMessage("SetIndicate");
				
				GameManager.instance.SetView(m_objControlBarScroll, true);

				m_objControlBarScroll.SendMessage("SetNum", GameManager.instance.m_iObjective);
				break;
			}
			case SelectState.SelectGun:
			{				
				GameManager.instance.SetView(m_objControlWeaponPopUp, true);				
				
				// Disabling runs OnDisable, which saves the page and objective while the weapon
				// popup is open.
				SetScript(false);
				GameManager.instance.SetView(m_objControlBar, false);
				GameManager.instance.SetView(m_objControlBarScroll, false);
				
 				break;
			}
		}
		
		// The state is stored only after the new state's views are set.
		m_eSelectState = sState;
	}
	
	private void Init()
	{
		// Starts from the first page; InitPosition replaces basicPosition with the saved page when
		// returning.
		basicPosition = FIRST_POSITION;
		LeftX   = basicPosition.x;
		fUpPosition = basicPosition.y;
		
		m_iObjective = GameManager.instance.m_iObjective;		

		InitPosition();
		
		// Clears a scroll or touch left pending when the script was disabled, so it is not
		// resumed.
		m_bScroll = false;
		m_bTouch = false;
		
		SetButton(m_arrSound, GameManager.instance.SoundOnOFF);
		
		//Disable
		GameManager.instance.SetView(m_objControlWeaponPopUp, false);
		
		GameManager.instance.m_DataAchievement.SetCurrentGunCollect();
	}
	
	private void InitPosition()
	{
		// On first entry, control passes to SelectStartScript with the right bound. This script
		// stays disabled until something re-enables it.
		if(!GameManager.instance.StartSelect)
		{
			//Start
			SelectStartScript sScript = GetComponent("SelectStartScript") as SelectStartScript;
			sScript.enabled = true;
			sScript.SendMessage("SetRightX", RightX);
			sScript.SendMessage("OnEnable");
			
			//Script
			enabled = false;
			
			// Disabling above runs OnDisable, which stores basicPosition (the first page here) in
			// m_vLastPosition. While StartSelect stays set, later calls take the else branch that
			// reads it.
			GameManager.instance.StartSelect = true;
			
			m_objControlBar.SendMessage("SetMove", true);
			// -1 is sent here, while the else branch sends the saved objective.
			m_objControlBarScroll.SendMessage("SetNum", -1);
			
			ObjectiveUnLock();
		}
		else
		{
			transform.position = m_vLastPosition;
			
			// The first page and the hell gate page enable SetMove, and all others disable it;
			// MoveScroll makes the same choice from x thresholds.
			if(m_iObjective == 0)
				m_objControlBar.SendMessage("SetMove", true);
			else if(m_iObjective == HELLGATE_SET)
				m_objControlBar.SendMessage("SetMove", true);
			else
				m_objControlBar.SendMessage("SetMove", false);
			
			
			basicPosition = m_vLastPosition;
			m_objControlBarScroll.SendMessage("SetNum", GameManager.instance.m_iObjective);
		}
	}
	
	void Awake()
	{	
		// Scroll speed and the flick timer both use Time.deltaTime, which scales with timeScale,
		// so a paused scale from an earlier scene would freeze them.
		Time.timeScale = 1.0f;
		
		// Pages 0 to HELLGATE_SET, so that RightX is the hell gate page before InitPosition hands it on.
		for(int i = 0; i <= HELLGATE_SET; i++)
			IncreasePageCount();
		
		GameManager.instance.InitMedal();
		
		// On iPhone, the feedback entry is hidden for the two listed iPad generations, and the
		// transfer hint once a transfer is flagged.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			//iPhonePopUp
			if(iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation ==  iPhoneGeneration.iPad2Gen)
			{
				GameObject objFeedBack = GameObject.Find("title_FeedBack");
				GameManager.instance.SetView(objFeedBack, false);
			}
			
			if(GameSetting.instance.DataTrans == true)
			{
				GameManager.instance.SetView(GameObject.Find("DataTrans_Touch"), false);
			}
		}
		
		// These objects are hidden on every platform.
		GameManager.instance.SetView(GameObject.Find("title_leaderboards"), false);
		GameManager.instance.SetView(GameObject.Find("DataTrans"), false);
		GameManager.instance.SetView(GameObject.Find("DataTrans_Touch"), false);
		
		
		if(GameSetting.instance.CanIndicate("INDICATE_TROPHY") == false)
		{
			GameManager.instance.SetView(GameObject.Find("TouchTrophy"), false);
		}
		
		GameManager.instance.SetView(GameObject.Find("logopremium"), false);
	}
	
	void Start()
	{
 		FadeIn();
		
		m_eSelectState = SelectState.SelectMenu;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			LogManager.instance.IsJailbreak();
		
		// Closes any progress dialog still shown by the Android plugin.
		EtceteraAndroid.hideProgressDialog();
		
		Init();
	}
	
	void OnEnable()
	{
		// Paired with OnDisable, so the quit alert is handled only while this script is enabled.
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
	}
	
	void OnDisable()
	{
		// Saves the page so Init and other scenes resume on it.
		GameManager.instance.m_iObjective = m_iObjective;
		
		m_vLastPosition = basicPosition;
		
		GameSetting.instance.S_PRESCENE = "Select";
		
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}
	
	
	private void alertButtonClickedEvent( string positiveButton )
	{
		Debug.Log (positiveButton);
		
		// The clicked button is identified by comparing its localized label text.
		if(Language.Get("popup_quityes") == positiveButton)
		{
			Application.Quit();
		}
	}
	
	private void IncreasePageCount() 
	{
		++iCountPage;
		// After n calls, RightX is n·W − W/2. Awake makes 7 calls, giving 6.5 W, e.g. 3120 for a
		// width of 480.
		RightX = iCountPage * (GameSetting.SCREEN_WIDTH) - (GameSetting.SCREEN_WIDTH / 2f);
	}
	
	private void complete()
	{
		bMoved = false ;
	}
	
	private void Scroll(float fTime)
	{
		// A scroll in progress keeps its speed and target; a second request is dropped.
		if(m_bScroll)
			return;
		
		float fDist = basicPosition.x - transform.position.x;
		float fMaxDist = Mathf.Abs(fDist);
		
		m_bScroll = true;
		
		// Example: 120 units left and fTime 0.3 give 400 units per second, so the move lands after
		// about 0.3 s.
		m_fScrollSpeed = fMaxDist / fTime;
	}
	
	private void UpdateScroll()
	{		
		if(m_bScroll)
		{
			Vector3 vPosition = transform.position;
			vPosition.x += m_fScrollSpeed * Time.deltaTime * m_iDir;
			
			// The move ends once x reaches or passes the target in the travel direction, so
			// overshoot from a large frame time is clamped.
			bool bEnd = m_iDir > 0 ? vPosition.x >= basicPosition.x : vPosition.x <= basicPosition.x;
			
			if(bEnd)
			{
				m_bScroll = false;
				vPosition.x = basicPosition.x;
				
				// The notice plays only when a scroll lands on its page and is stopped on every
				// other landing.
				if(m_iObjective == UPDATE_NOTICE_PAGE)
				{
					m_objUpdateNotice.SendMessage("Play");	
				}
				else
				{
					m_objUpdateNotice.SendMessage("Stop");
				}
			}
			transform.position = vPosition;
		}
	}
	
	private void LateSetPopUp()
	{
		// Both message targets re-enable input and rerun Init, rebuilding position and flags from
		// GameManager.
		SetScript(true);
	}
	
	private void SetPopUp()
	{
		SetScript(true);
	}
	
	private void SetScript(bool bOn)
	{
		// Setting enabled fires OnEnable or OnDisable first, so an enable subscribes the alert
		// handler before Init runs.
		enabled = bOn;
		
		if(bOn)
		{
			Init();
		}
	}
	
	private void StarNextLevel(string strNextScene)
	{
		StartCoroutine(NextLevel(strNextScene));
	}
	
	void OnStart()
	{
		m_objControlBar.SendMessage("SetScript", true);
	}
	
	//UI
	protected IEnumerator NextLevel(string strScene) 
	{
		CameraFade sFade = GetComponent<CameraFade>();
		
		// The fade-out and the asynchronous load start in the same frame; the coroutine then waits
		// for the load.
		sFade.StartFade(GameSetting.instance.FADE_START, 0.3f);
	
		AsyncOperation async = Application.LoadLevelAsync(strScene);
 		yield return async;
	}
	
	private void SetGunInformation(GameObject objGun)
	{
		// Switching state disables this script and the bars before the gun popup starts.
		SetState(SelectState.SelectGun);
		
		m_objPopUpGunInfo.SendMessage("SetScript", true);
		m_objPopUpGunInfo.SendMessage("OnStart", objGun);	

	}
	
	private void ObjectiveUnLock()
	{
		// Works on the current set, GameManager.Set − 1, as a zero-based index.
		int iPurchaseCount = GameManager.instance.GetGunPurchaseCount(GameManager.instance.Set - 1);
		
		for(int i = 0; i < GameData.GROUP_COUNT; i++)
		{
			ArrayList arrResultObjective = GameManager.instance.GetArrayObjective(GameManager.instance.Set - 1, i);
			
			for(int j = 0;  j < arrResultObjective.Count; j++)
			{
				ObjectiveData sObjectiveData =(ObjectiveData)arrResultObjective[j];
				
				// For kind 7, iValue1 is a purchase count to reach in this set; goals already met
				// are skipped, so each is notified only once.
				if(sObjectiveData.iKind == 7)
				{
					if(sObjectiveData.Success)
						continue;
					
					if(iPurchaseCount >= sObjectiveData.iValue1)
					{
						sObjectiveData.Success = true;
						m_objObjective.SendMessage("NotificationObjective", (Language.Get(sObjectiveData.AddressStr)));
					}
				}
			}
		}
		
		// The all-sets check and the medal check run after this set's objectives are updated.
		ObjectiveAllUnlock();
		SetObjective();
	}
	
	private void ObjectiveAllUnlock()
	{
		ArrayList[] arrSetObjective = GameManager.instance.TotalObjective();
		int iPurchaseCount = 0;
		
		// For kind 8, the purchase total is summed over every set, one per entry of the objective
		// table.
		for(int i = 0; i < arrSetObjective.Length; i++)
			iPurchaseCount += GameManager.instance.GetGunPurchaseCount(i);
		
		for(int i = 0; i < arrSetObjective.Length; i++)
		{
			ArrayList arrObjective = arrSetObjective[i];
			
			for(int j = 0; j < arrObjective.Count; j++)
			{
				ArrayList arrResultObjective = (ArrayList)arrObjective[j];
				
				for(int k = 0;  k < arrResultObjective.Count; k++)
				{
					ObjectiveData sObjectiveData =(ObjectiveData)arrResultObjective[k];
					
					if(sObjectiveData.iKind == 8) //AllGunUnlock
					{
						if(sObjectiveData.Success)
							continue;
						
						if(iPurchaseCount >= sObjectiveData.iValue1)
						{
							sObjectiveData.Success = true;
							m_objObjective.SendMessage("NotificationObjective", (Language.Get(sObjectiveData.AddressStr)));
						}
					}
				}
			}
		}
		
		// A positive return value is shown as a collection achievement, prefixed by the number.
		int iValue = GameManager.instance.ReportGunCollect(iPurchaseCount);
		if(0 < iValue)
		{
			m_objObjective.SendMessage("NotificationAchievement", (iValue.ToString() + " " + Language.Get("achieve_guncollect")));
		}
	}
	
	private void SetObjective()
	{
		bool bSuccessSet = true;
		// The set is complete only if every objective in this list has Success.
		ArrayList arrObjective = GameManager.instance.GetArrayObjective(GameManager.instance.Set -1, -1);
		
		for(int i = 0; i < arrObjective.Count; i++)
		{
			ObjectiveData sObjectiveData = (ObjectiveData)(arrObjective[i]);
			
			if(sObjectiveData.Success == false)
			{
				bSuccessSet = false;
			}
		}
		
		if(bSuccessSet)
		{
			int iSet = GameManager.instance.Set - 1;
			int iGroup = GameManager.instance.GetCurrentGroupNum(iSet);
			
			// The medal popup opens only once per set and group: it gets this object as its
			// control, input here is suspended, and the reward is given then.
			if(GameManager.instance.HasMedal(iSet, iGroup) == false)
			{
				m_objPopUpMedal.SendMessage("SetControl", gameObject);				
				m_objPopUpMedal.SendMessage("SetScript", true);			
				
				SetScript(false);
				
				ObjectiveData sObjectiveData = (ObjectiveData)(arrObjective[0]);
				// Only one reward is granted: GP when the first objective has any, otherwise
				// experience.
				if(0 < sObjectiveData.iGp)
				{
					GameManager.instance.Gp += sObjectiveData.iGp;
				}
				else if(0 < sObjectiveData.iExp)
				{
					GameManager.instance.UserExp += sObjectiveData.iExp;
				}
			}
		}
	}
	
	private void iPhonealertButtonClicked( string positiveButton )
	{
		if(Language.Get("popup_datatrans_yes") == positiveButton)
		{
			StoreKitBinding.restoreCompletedTransactions();
		}
	}
	
	private bool CanHellGate()
	{
		int iLevelClearCount = 0;
		for(int i = 0; i < GameData.SET_COUNT; i++)
		{
			// Set numbers passed here are 1-based, 1 to SET_COUNT.
			iLevelClearCount += GameManager.instance.GetSetBossClearCount(i+1);
		}
		
		if(0 < iLevelClearCount)
		{
			return true;
		}
		else
		{
			// Otherwise the player's level id must be at least that of the level reached at
			// HELLGATE_MINLEVEL_EXP experience.
			Level sLevel =  GameManager.instance.GetLevel(GameManager.instance.UserExp);
			if(GameManager.instance.GetLevel(HELLGATE_MINLEVEL_EXP).iId <= sLevel.iId)
			{
				return true;
			}
		}
		return false;
	}
	
	private void UpdateInput()
	{
		// Only the first touch is read.
		if(0 < iPhoneToMouse.touchCount)
		{
			//TouchPhase.Began
			iPhoneToMouse.pos sTouch = iPhoneToMouse.GetTouch(0);
			if(sTouch.phase == TouchPhase.Began)
			{
				deltaX = 0.0f;
				deltaY = 0.0f;
				
				touchPosition = sTouch.position;
				m_fTouchTime = m_fTime;
				
				m_bTouch = true;
			}
			
			//TouchPhase.Moved
			if(sTouch.phase == TouchPhase.Moved)
			{
				if(m_bTouch)
				{
					// The drag is measured from the touch start, not the last frame, and added to
					// basicPosition, so the page follows the finger without drift.
					deltaX = sTouch.position.x - touchPosition.x;
					
					Vector3 pos;
					Vector3 position = basicPosition; 

					// The screen delta is converted to world units and negated, so the object
					// moves opposite to the finger.
					pos = Camera.main.ScreenToWorldPoint(new Vector3 (0, 0)) -
  							Camera.main.ScreenToWorldPoint(new Vector3 (deltaX, deltaY, 0));
					position.x += pos.x;
					
					if(LeftX > position.x)
						position.x = LeftX;
					
					if(RightX < position.x)
						position.x = RightX;
					
					transform.position = position;
				}
				else
				{
					// A move with no recorded start, e.g. a touch begun while disabled, is treated
					// as a new touch start.
					deltaX = 0.0f;
					deltaY = 0.0f;
						
					touchPosition = sTouch.position;
					m_fTouchTime = m_fTime;
					
					m_bTouch = true;
				}
			}		
			
			//TouchPhase.Ended
			if(sTouch.phase == TouchPhase.Ended)
			{
				// A release without a recorded start is ignored, and that return also skips the
				// Escape check this frame.
				if(m_bTouch)
				{
					m_bTouch = false;
				}
				else
				{
					return;
				}
				
				float deltaUpX = transform.position.x - basicPosition.x;

				// A release within 6 units of the resting position counts as a tap and is raycast.
				if(Mathf.Abs(deltaUpX) < 6f)
				{
					if(Mathf.Abs(transform.position.y - basicPosition.y) < 6f)
					{
						RaycastHit info;
						Ray ray=Camera.main.ScreenPointToRay(sTouch.position);

						if (Physics.Raycast(ray,out info))
						{
							
							if(info.collider.CompareTag("Ui_Gun"))
							{
								string strName = info.collider.gameObject.name;
								GameManager.instance.strGun = strName;
								
								// The current page number becomes the set that gameplay will use.
								GameManager.instance.Set = m_iObjective;
								m_vLastPosition = basicPosition;
								
								GunData sGunData = GameManager.instance.GetGunData(strName);
								// A gun from a set beyond PurchaseSet shows the unlock popup with
								// PurchaseSet in the text; the popup takes control of the bar, and
								// both scripts pause.
								if(GameManager.instance.PurchaseSet < sGunData.iCategory)
								{
				            		m_sPopUpMessage.SetControl(m_objControlBar);									
									
									int iPrePageNum = GameManager.instance.PurchaseSet;
									
									m_sPopUpMessage.SetEnable(true);
									m_sPopUpMessage.SetMessage(PopUpScript.eMessagePopUp.UnLock ,Language.Get("popup_text01") + " " + iPrePageNum.ToString() + Language.Get("popup_text02"));
									
									m_objControlBar.SendMessage("SetScript", false);
									SetScript(false);
								}
								else if(!GameManager.instance.CompleteLevel(sGunData))
								{
									// An incomplete level shows the stage popup, with one text for
									// elite boss guns and another for all other guns.
									m_sPopUpMessage.SetControl(m_objControlBar);
									
									m_sPopUpMessage.SetEnable(true);
									string strText = (sGunData.iDifficulty == (int)GameManager.eDifficulty.BOSS_ELITE) ? "popup_text05" : "popup_text06";
									m_sPopUpMessage.SetMessage(PopUpScript.eMessagePopUp.Stage ,Language.Get(strText));
									
									m_objControlBar.SendMessage("SetScript", false);
									SetScript(false);
								}
								else
								{
									SetGunInformation(info.collider.gameObject);	
								}
								
								// Tapped guns never reach the snap logic below.
								return;
							}
							
							if("title_store" == info.collider.gameObject.name)
							{
								StarNextLevel("Store");
				 				audio.clip = m_sndSelect;
				 				audio.Play();
								return;
							}
							else if("btnHellGate" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();
								
								// The checklist is created only when CanHellGate passes; otherwise
								// the limit popup opens instead.
								if(!CanHellGate())
								{
									m_sPopUpMessage.SetControl(m_objControlBar);
									
									m_sPopUpMessage.SetEnable(true);
									m_sPopUpMessage.SetMessage(PopUpScript.eMessagePopUp.LimitHellgate, string.Empty);
									
									m_objControlBar.SendMessage("SetScript", false);
								}
								else
								{
									//Gun_CheckList
									GameObject objView = (GameObject)Instantiate(Resources.Load("Select/Gun_CheckList_UI"));
									// Parented to the camera, so it stays in view on any page.
									objView.transform.parent = Camera.main.transform;
									objView.transform.localPosition = new Vector3(0, 0, 20f);
									objView.SendMessage("SetControl", gameObject);
									
									SetScript(false);
								}
								return;
							}
							else if("UI_Trophy" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();
								
								// The trophy hint is marked as seen and hidden before the list
								// opens.
								GameSetting.instance.SetIndicate("INDICATE_TROPHY", true);
								GameManager.instance.SetView(GameObject.Find("TouchTrophy"), false);
								
								GameObject objView = (GameObject)Instantiate(Resources.Load("Common/PopUp/TrophyListPopUp"));
								objView.transform.parent = Camera.main.transform;
								objView.transform.localPosition = new Vector3(0, 0, 10f);
								objView.SendMessage("SetControl", gameObject);
								
								SetScript(false);
								return;
							}
							else if("btnMoveHellGate" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();
								
								GoHellGateScroll();
								return;
							}
							else if("title_stats" == info.collider.gameObject.name)
							{
								SetScript(false);
								
								m_objControlBar.SendMessage("PressedStat");
				 				
								audio.clip = m_sndSelect;
				 				audio.Play();
								return;
							}
							else if("title_option" == info.collider.gameObject.name)
							{
								// No return follows, so the release continues into the snap logic
								// below; the tiny offset resolves as a snap back.
								SetScript(false);
								
								m_objControlBar.SendMessage("SetScript", false);
								
								m_objOption.SendMessage("CreateView", gameObject);
								
								audio.clip = m_sndSelect;
				 				audio.Play();	
							}
							else if("title_achievements" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();	
								
								// The platform achievement view is used when signed in; otherwise
								// a local popup opens and pauses this script.
								if(LeaderBoardManager.instance.IsUserLogIn())
								{
									LeaderBoardManager.instance.ShowAchievements();
								}
								else
								{
									m_objPopUpAchievement = (GameObject)Instantiate(Resources.Load("Common/PopUp/Achievementspopup"));
									m_objPopUpAchievement.transform.parent = Camera.main.transform;
									m_objPopUpAchievement.transform.localPosition = new Vector3(0, 0, 10f);
									m_objPopUpAchievement.SendMessage("SetControl", gameObject);
									
									SetScript(false);
								}
							}
							else if("title_leaderboards" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();	
								LeaderBoardManager.instance.ShowLeaderBoard();
							}
							else if("title_sound_off" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();	
								
								// Toggles the global flag and redraws which sound button is
								// visible.
								GameManager.instance.SoundOnOFF = !GameManager.instance.SoundOnOFF;
															
								SetButton(m_arrSound, GameManager.instance.SoundOnOFF);
							}
							else if("title_Editor2" == info.collider.gameObject.name)
							{
								StarNextLevel("Test");
							}
							else if("DataTrans" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();	
								
								// Shows the data transfer prompt and hides its hint.
								EtceteraBinding.showAlertWithTitleMessageAndButtons (Language.Get("select_datatrans1") + Language.Get("select_datatrans2"), 
								                                             Language.Get("popup_datatrans"),Language.Get("popup_datatrans_yes"), Language.Get("update_no"));
								
								GameManager.instance.SetView(GameObject.Find("DataTrans_Touch"), false);
							}
							else if("title_Facebook" == info.collider.gameObject.name)
							{
								// These taps open a page, review prompt or mail composer through
								// the Android plugin; the like button also sets its indicate flag
								// and hides itself.
								EtceteraAndroid.showWebView("iGun Zombie", "http://social.example/pages/game-page");
							}
							else if("Like" == info.collider.gameObject.name)
							{
								EtceteraAndroid.showWebView("iGun Zombie", "http://social.example/pages/game-page");
							}
							else if("FacebookLike" == info.collider.gameObject.name)
							{
								EtceteraAndroid.showWebView("iGun Zombie", "http://social.example/pages/game-page");
								
								GameSetting.instance.SetIndicate("INDICATE_FACEBOOKLIKE", true);
								GameManager.instance.SetView(info.collider.gameObject, false);
							}
							else if("Rate" == info.collider.gameObject.name)
							{
								EtceteraAndroid.resetAskForReview();
						    	EtceteraAndroid.askForReviewNow( "Please rate my app!", "It will really make me happy if you do...", "com.example.gameapp" );
							}
							else if("title_FeedBack" == info.collider.gameObject.name)
							{
								EtceteraAndroid.showEmailComposer("support@studio.example", "IGUN ZOMBIE FEEDBACK(Android)", string.Empty, true);
							}
							else if("UI_sim_option" == info.collider.gameObject.name)
							{
								audio.clip = m_sndSelect;
				 				audio.Play();	
						
								StartOption();
								return;
							}
							

						}
					}
				}
				
				//< Dir Set
				
				basicPosition.y = transform.position.y;
				
				// A release more than half a screen width away always changes page.
				float fDifPointValue = Mathf.Abs(deltaUpX);
				
				//Hight Limit Set
	 			if(GameSetting.SCREEN_WIDTH / 2f < fDifPointValue)
				{
					MoveScroll(deltaUpX);
				}
				else if(m_fTime < m_fTouchTime + 0.8f && m_fTouchMove < fDifPointValue)
				{
					MoveScroll(deltaUpX);
				}
				else
				{
					// Otherwise the page stays, and the direction points back from the current x
					// to basicPosition.
					m_iDir = basicPosition.x <= transform.position.x ? -1 : 1;
				}
				
				//Update
				Scroll(MovingTime);
			}
		}
		
		// The back key opens the quit dialog, answered in alertButtonClickedEvent.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			EtceteraAndroid.showAlert(Language.Get("popup_quit"), Language.Get("popup_quittext"), Language.Get("popup_quityes"), Language.Get("popup_quitno"));
			return;
		}	
	}
	
	private void StartOption()
	{
		GameManager.instance.m_eSelectOption = GameManager.EOption.Option_General;
		
		SetScript(false);
		m_objOption.SendMessage("CreateView", gameObject);
	}
	
	void Update()
	{		
		// Time advances on every enabled frame, including those spent scrolling.
		m_fTime += Time.deltaTime;
		
		if(m_bScroll)
		{
			UpdateScroll();
		}
		else
		{
 			UpdateInput();
		}
	}
	
	//Hell Gate
	private void GoHellGateScroll()
	{
		// Jumps straight to the hell gate page instead of stepping one page at a time.
		m_iObjective = HELLGATE_SET;
		m_objControlBarScroll.SendMessage("SetNum", m_iObjective);
		
		Vector3 position = basicPosition;
		position.x = LAST_POSITION.x;
		basicPosition = position;
		
		// The direction is always +1, assuming the current x lies left of the hell gate page; from
		// that page the scroll ends at once.
		m_iDir = 1;
		
		// Uses a fixed 0.6 s rather than MovingTime.
		Scroll(0.6f);
	}
	
	private void MoveScroll(float fDifValue)
	{
		// A positive offset moves to the next page and a negative one to the previous page.
		m_iDir = fDifValue > 0.0 ? 1 : -1;
						
		m_iObjective  += m_iDir;					
		m_objControlBarScroll.SendMessage("SetNum", m_iObjective);
		
		// SetSetNum is skipped for page 0.
		if(m_iObjective != 0)
			m_objControlBar.SendMessage("SetSetNum", m_iObjective);
		
		// The target is one screen width from the current resting page, then clamped to the
		// bounds.
		Vector3 position = basicPosition + new Vector3 (GameSetting.SCREEN_WIDTH * m_iDir, 0);
		
		if(LeftX > position.x)
			position.x = LeftX;
		
		if(RightX < position.x)
			position.x = RightX;
		
		basicPosition = position;
		
		// The x thresholds decide SetMove the same way InitPosition does by page number.
		if(500 > basicPosition.x)
		{
			m_objControlBar.SendMessage("SetMove", true);
		}
		else if(3000  < basicPosition.x)
		{
			//Hell Gate
			m_objControlBar.SendMessage("SetMove", true);
		}
		else
		{
			//UI Default State
			m_objControlBar.SendMessage("SetMove", false);
		}
	}
	
	
	
	
	
	//Sound
	private void SetButton(GameObject[] arrButton, bool bOn)
	{
		// The two renderers are switched in opposite ways, so exactly one sound button is visible.
		if(bOn)
		{
			arrButton[OFF_BUTTON].renderer.enabled = false;
			arrButton[ON_BUTTON].renderer.enabled = true;			
		}
		else
		{
			arrButton[OFF_BUTTON].renderer.enabled = true;
			arrButton[ON_BUTTON].renderer.enabled = false;
		}
	}
	
	
	/// <summary>
	/// Static, so the last page position survives scene loads; OnDisable and gun taps write it, and
	/// InitPosition reads it on return.
	/// </summary>
	public static Vector3 m_vLastPosition;
}
