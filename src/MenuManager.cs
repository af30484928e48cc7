/*
 * Runs the main menu scene. It switches the menu, settings, store, play and shark-selection panels
 * in and out through UIparent MoveInGUI/MoveOutGUI calls and iTween animations, and it runs a
 * five-shark carousel. Players can spend in-game cash stored in PlayerPrefs to unlock sharks, or
 * count rewarded videos toward unlocking the second shark. State is shared through static fields,
 * PlayerPrefs keys from SharkGameEnum and flags on StaticVariables. Start opens either the shark
 * selection or the main menu. The carousel arrows change _sharkNumber before ChangeShark animates,
 * and purchases and video rewards set the _sharkBought flags that SharkCheck and CheckLockUI read
 * to hide prices and the lock icon.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour {
	/// <summary>
	/// Static handle to the menu; OnEnable sets it only when it is empty, and OnDisable clears it.
	/// </summary>
	public static MenuManager _menuMgr;
	/// <summary>
	/// Current carousel position, kept in 1..5 by the arrow visibility in ChangeShark; shark N uses
	/// _skarkPlayer[N - 1], and sharks 2..5 use _sharkBought[N - 2] as their unlock flag.
	/// </summary>
	public static int _sharkNumber;
	public GameObject _bubblePanel, _underWaterShark, _prevBtn, _nextBtn, _mainCamera ;
	/// <summary>
	/// _sharkVisible and _sharkTeeth are walked with the same index up to _sharkVisible.Length, so
	/// _sharkTeeth needs at least as many entries; _skarkPlayer is indexed 0..4 by the carousel
	/// code.
	/// </summary>
	public GameObject[] _skarkPlayer, _sharkVisible, _sharkTeeth;
	/// <summary>
	/// Panels that are slid in and out as a group; each screen change moves one in and the rest
	/// out.
	/// </summary>
	public UIparent	_settingsPage,
					_playGame,
					_storePage,
					_menuPage,
					_sharkDisplay,
					_sharkSelection,
					_shark1,
					_shark2,
					_shark3,
					_shark4,
					_shark5;
	/// <summary>
	/// Set true by the arrow buttons and reset in Start; in ChangeShark only the shark-1 case reads
	/// it, to decide whether a neighbour is pushed off screen.
	/// </summary>
	public bool _buttonPressed;
	/// <summary>
	/// _surface is true while the carousel is showing and tells BackToTheme to slide the current
	/// shark away; _underSea is set by SharkDisplay and cleared in Start.
	/// </summary>
	public static  bool _surface,
						_underSea;
	/// <summary>
	/// _cashText is rewritten from PlayerPrefs every frame in Update; the price labels are emptied
	/// by SharkCheck once a shark is owned.
	/// </summary>
	public GUIText 	_cashText,
					_shark2Price, 
					_shark3Price, 
					_shark4Price, 
					_shark5Price;
	/// <summary>
	/// _sharkBougt and _notEnoughMoney are purchase popups faded by alpha; buy1..buy4 and the
	/// bubbles belong to sharks 2..5 and are hidden by SharkCheck after purchase.
	/// </summary>
	public GUITexture 	_sharkBougt, 
						_notEnoughMoney,
						buy1,
						buy2,
						buy3,
						buy4,
						_shark2Bubble, 
						_shark3Bubble, 
						_shark4Bubble, 
						_shark5Bubble,
						_lock,
						_menuTitle, 
						_menuBubble;

	/// <summary>
	/// mg_showSharkBuy and mg_showRateMe are popups toggled with SetActive; Panel_BuyShark2 is a
	/// price panel slid along its local x between 372 (shown) and 1500 (hidden).
	/// </summary>
	public GameObject mg_showSharkBuy, 
	mg_showRateMe, 
	Panel_BuyShark2;
	public HideWhenUnlocked mscript_checkSharks;
	public GameObject SocialBtnObj, 
	unlockall, 
	adsfree;

	/// <summary>
	/// Each entry is handed to the ad manager together with its array index, so the order of this
	/// array matters.
	/// </summary>
	public GUIText[] InAppTexts;
	public GameObject Btn_Video, MoreGamesIconObj;

	public Text Text_5Video;

	/// <summary>
	/// PlayerPrefs key holding how many rewarded videos remain before shark 2 unlocks; it is seeded
	/// to 5 on first use.
	/// </summary>
	public static string videosKey = "videosWatched";
	/// <summary>
	/// Written only by WatchVideo in this class.
	/// </summary>
	public static int selectedVideoType;
	/// <summary>
	/// Claims the static handle and counts app opens. The sv_gameStarted flag limits counting to
	/// the first enable while the flag is unset, so coming back to the menu does not add to the
	/// total. For example, the first launch stores 1 and the next one stores 2.
	/// </summary>
	void OnEnable(){
		if (_menuMgr == null) {
			_menuMgr = this ;
		}
		
		if (!StaticVariables.sv_gameStarted) {
			StaticVariables.sv_gameStarted = true ;
			
			if (!PlayerPrefs.HasKey (SharkGameEnum._noOfOpen)) {
				PlayerPrefs.SetInt (SharkGameEnum._noOfOpen, 1);
			} else {
				PlayerPrefs.SetInt (SharkGameEnum._noOfOpen, PlayerPrefs.GetInt (SharkGameEnum._noOfOpen) + 1);
			}
		}
	}
	/// <summary>
	/// Clears the static handle on disable, whichever instance set it.
	/// </summary>
	void OnDisable(){
		if (_menuMgr != null) {
			_menuMgr = null;
		}
	}
	/// <summary>
	/// Tweens with zero time hide both popups, the menu bubble and the bubble panel before the
	/// first frame, so later calls can fade or scale them in. The popup fades also name PopUpClose
	/// as their completion callback, which just fades them to zero again.
	/// </summary>
	void Awake () {
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha",0,"time" , 0.0f ,
															  "delay" , 0.0f ,
															  "easetype", iTween.EaseType.spring ,
															  "Oncomplete" ,"PopUpClose" ,
															  "OnCompleteTarget", this.gameObject));
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha" , 0 ,"time" , 0.0f ,
														  "delay" , 0.0f ,
														  "easetype", iTween.EaseType.spring,
														  "Oncomplete" , "PopUpClose",
														  "OnCompleteTarget", this.gameObject));
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha",0 , "time" , 0.0f , "delay" , 0.0f , "easetype" , iTween.EaseType.spring));
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x" , 0f, "y" , 0f , "time" , 0.0f ,
														   "delay" , 0.0f ,
														   "easetype" , iTween.EaseType.spring));
	}

	/// <summary>
	/// Prepares the menu. It resets input and kill-task state, hides shark models, shows cash,
	/// chooses the first screen, schedules the rate prompt, seeds the video counter and lets the ad
	/// manager fill prices.
	/// </summary>
	void Start(){
		
		// MenuUI, called below when the menu is the first screen, turns unlockall back on.
		unlockall.gameObject.SetActive (false);
		Btn_Video.gameObject.SetActive (true);
		
		StaticVariables._presentKillTask = 1;
		Input.multiTouchEnabled = false ;
		// Shark models stay hidden until SharkOn runs from SharkSelection.
		for (int _i = 0 ; _i < _sharkVisible.Length ; _i++) {
			_sharkVisible[_i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[_i].gameObject.SetActive( false);
		}
		_cashText.text = PlayerPrefs.GetInt (SharkGameEnum._inGameCash).ToString () ; 

		// Setting _goToMenu to "SharkSelection" elsewhere makes the menu open straight on the
		// carousel; the value is then replaced so the request is used once.
		if (StaticVariables._goToMenu == "SharkSelection") {
			iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x" , 0f, "y" , 0f , "time" , 0.0f ,
															   "delay" , 0.0f ,
															   "easetype" , iTween.EaseType.spring ));
			SharkSelection();
			StaticVariables._goToMenu = "LevelSelection";
		} else {			
			MenuUI();
		}
		// These resets run after SharkSelection or MenuUI; SharkSelection already set _sharkNumber
		// to 1, so the carousel state is unchanged.
		_buttonPressed = false ;
		_underSea = false ;
		_sharkNumber = 1 ; 
		
		// Invoke delays and iTween timings here use scaled time, so they only progress when
		// timeScale is not zero.
		Time.timeScale = 1;
		
		// Shows the rate popup two seconds in on every even open count until RateYes stores
		// "true". For example, opens 2, 4 and 6 prompt, while opens 1 and 3 do not.
		if(PlayerPrefs.GetInt(SharkGameEnum._noOfOpen)%2==0 && PlayerPrefs.GetString (SharkGameEnum._ratedGame)!="true"){
				Invoke("RateGameNow",2.0f);
		}

		// Seeds the video counter before its label is built.
		CheckForVideoAvailablity ();
		
		// The ad manager may be missing; when it is present, each in-app label gets its price by
		// index and a menu ad is requested for the current level.
		if (MyAdsManager.myScript!=null){
			for (int i = 0; i < InAppTexts.Length; i++) {
				MyAdsManager.myScript.Set_InAppPrice(InAppTexts[i], i);				
			}
			MyAdsManager.myScript.MenuAd(StaticVariables._currentLevel);
		}
	
	}

	/// <summary>
	/// Re-reading the cash every frame makes BuyShark deductions show up without an explicit
	/// refresh.
	/// </summary>
	void Update(){
		_cashText.text = PlayerPrefs.GetInt (SharkGameEnum._inGameCash).ToString () ;		
	}
	/// <summary>
	/// Moves to the play panel. The bubble panel shrinks, the menu bubble fades, the social buttons
	/// shrink, and the title slides away before TitlePosiReset puts it back after two seconds.
	/// </summary>
	public void PlayButton () {
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x" , 0f , "y" , 0f,
														   "time" , 1.0f ,
														   "delay" , 0.0f , 
														   "easetype", iTween.EaseType.spring ));
		iTween.FadeTo(_menuBubble.gameObject ,iTween.Hash("alpha" , 0.0f ,
														  "time" , 0.5f ,
														  "delay" , 0.0f ,
														  "easetype" , iTween.EaseType.spring));
		iTween.MoveTo(_menuTitle.gameObject ,iTween.Hash("x" , -20.64811f , "time" , 2.0f , "delay" , 0.0f , "easetype" , iTween.EaseType.spring, "OnComplete" , "TitlePosiReset" , "OnCompleteTarget", this.gameObject));
		iTween.ScaleTo(SocialBtnObj.gameObject,iTween.Hash("x" , 0f, "y" , 0f , "time" , 0.25f ,
														   "delay" , 0.0f ,
														   "easetype" , iTween.EaseType.spring));
		
		_sharkSelection.MoveOutGUI();
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveInGUI();
		_storePage.MoveOutGUI();
		unlockall.gameObject.SetActive(false) ;
		adsfree.gameObject.SetActive (false);
	}
	/// <summary>
	/// Shows the settings panel and grows the bubble panel back to full size after a 0.2 s delay;
	/// the Play and Menu screens collapse that bubble panel again.
	/// </summary>
	public void SettingsButton () {
		iTween.FadeTo(_menuBubble.gameObject ,iTween.Hash("alpha" , 0.0f ,
														  "time" , 0.5f ,
														  "delay" , 0.0f ,
														  "easetype" , iTween.EaseType.spring ));
		iTween.MoveTo(_menuTitle.gameObject ,iTween.Hash("x" , -20.64811f ,
														 "time" , 2.0f ,
														 "delay" , 0.0f ,
														 "easetype" , iTween.EaseType.spring ,
														 "OnComplete" , "TitlePosiReset" , 
														 "OnCompleteTarget", this.gameObject ));
		_menuPage.MoveOutGUI();
		_settingsPage.MoveInGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x" , 1f, "y" , 1f , 
														   "time" , 1.0f ,
														   "delay" , 0.2f ,
														   "easetype" , iTween.EaseType.spring ));
		unlockall.gameObject.SetActive(false) ;
		adsfree.gameObject.SetActive (false);
	}
	/// <summary>
	/// Shows the store panel; unlike Settings, it leaves the bubble panel at its current scale.
	/// </summary>
	public void StoreButton () {
		iTween.MoveTo(_menuTitle.gameObject ,iTween.Hash("x" , -20.64811f , 
														 "time" , 2.0f ,
														 "delay" , 0.0f ,
														 "easetype" , iTween.EaseType.spring ,
														 "OnComplete" , "TitlePosiReset" , 
														 "OnCompleteTarget", this.gameObject ));
		iTween.FadeTo(_menuBubble.gameObject ,iTween.Hash("alpha" , 0.0f ,
														  "time" , 0.5f ,
														  "delay" , 0.0f ,
														  "easetype" , iTween.EaseType.spring ));
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveInGUI();
		unlockall.gameObject.SetActive(false) ;
		adsfree.gameObject.SetActive (false);
	}
	/// <summary>
	/// Carousel arrows: the new shark goes into _sharkNumber before ChangeShark runs.
	/// </summary>
	public void NextButton () {
		// There is no bounds check here, because ChangeShark hides the next arrow at shark 5.
		_sharkNumber++ ;
		_buttonPressed = true ;
		ChangeShark(1);
	}
	public void PrevButton () {
		// ChangeShark hides the previous arrow at shark 1, which keeps this from going below 1.
		_sharkNumber-- ;
		_buttonPressed = true ;
		ChangeShark(0);
	}
	/// <summary>
	/// Returns to the main menu. Shark models are hidden after one second, the popups' textures are
	/// re-enabled for later fades, the menu bubble fades to half alpha after 0.8 s, and the title
	/// slides back in. The ads-free button shows unless the "NoAdsRequired" pref equals "success".
	/// </summary>
	public void MenuUI () {
		Invoke ("SharkOff",1.0f);
		
		_notEnoughMoney.GetComponent<GUITexture>().enabled = true ;
		_sharkBougt.GetComponent<GUITexture>().enabled = true ;
		_menuBubble.GetComponent <GUITexture>().enabled = true ;
		_bubblePanel.gameObject.GetComponent<Renderer>().enabled = true ;
		Time.timeScale = 1 ;
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x" , 0f, "y" , 0f , 
														   "time" , 0.0f ,
														   "delay" , 0.0f ,
														   "easetype" , iTween.EaseType.spring ));
		iTween.FadeTo(_menuBubble.gameObject ,iTween.Hash("alpha" , 0.5f ,
														  "time" , 1.0f ,
														  "delay" , 0.8f ,
														  "easetype" , iTween.EaseType.spring ));
		iTween.MoveTo(_menuTitle.gameObject ,iTween.Hash("x" , 0.2f , 
														 "time" , 1.0f ,
														 "delay" , 0.0f ,
														 "easetype" , iTween.EaseType.spring ));
		_menuPage.MoveInGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();	
		unlockall.gameObject.SetActive(true) ;		
		iTween.ScaleTo(SocialBtnObj.gameObject,iTween.Hash("x" , 1f, "y" , 1f , "time" , 0.25f ,
														   "delay" , 0.5f ,
														   "easetype" , iTween.EaseType.spring ));
		// Store_Integer refreshes its own lock display whenever the menu is shown.
		Store_Integer.myScripts.checkLocks();
		

		if (PlayerPrefs.GetString ("NoAdsRequired") != "success") {
			adsfree.gameObject.SetActive (true);
		} else {
			adsfree.gameObject.SetActive (false);
		}

	}		
	/// <summary>
	/// Runs as the completion callback of the title tweens and of the sharks pushed off in
	/// ChangeShark. It snaps the title to a fixed x, then parks the current shark's neighbours at
	/// the x that SharkDisplay also uses, taking y and z from _underWaterShark. For example, at
	/// _sharkNumber 3 it resets indices 1 and 3 (sharks 2 and 4); at 1 it resets only index 1, and
	/// at 5 only index 3.
	/// </summary>
	public void TitlePosiReset () {
		_menuTitle.gameObject.transform.position = new Vector3(3.710352f , _menuTitle.gameObject.transform.position.y , _menuTitle.gameObject.transform.position.z ) ;
		
		if (_sharkNumber == 1) {
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		} else if (_sharkNumber == 2) {
			_skarkPlayer[0].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		} else if (_sharkNumber == 3) {
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;				
		} else if (_sharkNumber == 4) {
			_skarkPlayer[4].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		} else if (_sharkNumber == 5) {
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		}
	}
	/// <summary>
	/// Opens the carousel on shark 1. First it runs the unlock check and hides the prices of owned
	/// sharks, then it calls ChangeShark(2); since 2 is neither 1 nor 0, no neighbour is pushed out
	/// and only shark 1 slides to centre. The models appear 0.2 s later.
	/// </summary>
	public void SharkSelection () {
		CheckShark() ;
		SharkCheck();
		_sharkNumber = 1 ; 
		_prevBtn.gameObject.SetActive(false);
		_surface = true ;		
		_sharkSelection.MoveInGUI();
		_playGame.MoveOutGUI();
		ChangeShark(2);	
		Invoke("SharkOn" , 0.2f);
		
		// Counts visits to the carousel.
		StaticVariables.sv_showShark++;
		
		// When all four purchasable flags equal 1, sv_allSharksUnlocked is set; nothing in this
		// class sets it back to false.
		if ((PlayerPrefs.GetInt (SharkGameEnum._sharkBought[0]) == 1) &&
		    (PlayerPrefs.GetInt (SharkGameEnum._sharkBought[1]) == 1) &&
		    (PlayerPrefs.GetInt (SharkGameEnum._sharkBought[2]) == 1) &&
		    (PlayerPrefs.GetInt (SharkGameEnum._sharkBought[3]) == 1)) {

			StaticVariables.sv_allSharksUnlocked = true ;
			
		} 
		if (StaticVariables.sv_showShark % 3 == 0 && !StaticVariables.sv_allSharksUnlocked) {
		}		
		
		// Shows the video button and grows the more-games icon; BackToTheme shrinks the icon
		// again.
		Btn_Video.gameObject.SetActive (true);
		iTween.ScaleTo(MoreGamesIconObj.gameObject,iTween.Hash("x" , 1f, "y" , 1f , "time" , 0.5f ,
		                                                 "delay" , 0.0f ,
		                                                 "easetype" , iTween.EaseType.spring ));
		
		
	}
	
	/// <summary>
	/// Snaps the underwater shark to the carousel's parking x, then tweens it over one second to
	/// the same centre x that the carousel uses.
	/// </summary>
	public void SharkDisplay() {
		_underSea = true ;
		_underWaterShark.gameObject.transform.position = new Vector3(-53.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z) ;
		_playGame.MoveOutGUI();
		_sharkDisplay.MoveInGUI();
		iTween.MoveTo(_underWaterShark.gameObject,iTween.Hash("x" , -4.425316f , 
		                                                      "time" , 1.0f ,
		                                                      "delay" , 0.0f ,
		                                                      "easetype" , iTween.EaseType.spring));
	}
	/// <summary>
	/// Leaves the carousel or display and returns to the play panel. Shark models are hidden after
	/// one second, and every per-shark panel moves out. When _surface is set, the current shark
	/// slides to x 100 and SetSharkPosi parks all five afterwards, while the price panel slides
	/// out. For example, _sharkNumber 4 moves _skarkPlayer[3].
	/// </summary>
	public void BackToTheme () {
		Invoke ("SharkOff",1.0f);
		_lock.GetComponent<GUITexture>().enabled = false ;		
		print ("back surface: " + _surface) ;
		_sharkSelection.MoveOutGUI();
		_sharkDisplay.MoveOutGUI();
		_playGame.MoveInGUI();
		_shark1.MoveOutGUI();
		_shark2.MoveOutGUI();
		_shark3.MoveOutGUI();
		_shark4.MoveOutGUI();
		_shark5.MoveOutGUI();
		
		if (_surface) {
			_surface = false ;
			if (_sharkNumber == 1) {			
				iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "SetSharkPosi", 
				                                                     "OnCompleteTarget", this.gameObject));
			} else if (_sharkNumber == 2) {
				iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "SetSharkPosi", 
				                                                     "OnCompleteTarget", this.gameObject));
			} else if (_sharkNumber == 3) {			
				iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "SetSharkPosi", 
				                                                     "OnCompleteTarget", this.gameObject));				
			} else if (_sharkNumber == 4) {
				iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "SetSharkPosi", 
				                                                     "OnCompleteTarget", this.gameObject));
			} else if (_sharkNumber == 5) {			
				iTween.MoveTo(_skarkPlayer[4].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "SetSharkPosi", 
				                                                     "OnCompleteTarget", this.gameObject));
			}
			iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, 
			                                                          "time", 1.0f, "delay", 0.0f,
			                                                          "islocal", true,
			                                                          "easetype" , iTween.EaseType.spring));

		} 		
		
		Btn_Video.gameObject.SetActive (true);
		iTween.ScaleTo(MoreGamesIconObj.gameObject,iTween.Hash("x" , 0f, "y" , 0f , "time" , 0.5f ,
		                                                       "delay" , 0.0f ,
		                                                       "easetype" , iTween.EaseType.spring ));
	}
	/// <summary>
	/// A _nextButton of 1 means the player came forward with Next, 0 means back with Prev, and any
	/// other value pushes nothing out. The current shark tweens to the centre x; the shark just
	/// left slides to x 100, and TitlePosiReset re-parks it. For example, Next from 2 to 3 centres
	/// index 2, pushes index 1 out, and hides shark 2's panel and the price panel.
	/// </summary>
	public void ChangeShark (int _nextButton) {
		// The lock is checked now and again after the one-second tween, so it matches the shark on
		// screen.
		CheckLockUI() ;
		if (_sharkNumber > 1) {
			_prevBtn.gameObject.SetActive(true);
		} else {		
			_prevBtn.gameObject.SetActive(false);
		}
		if (_sharkNumber < 5) {	
			_nextBtn.gameObject.SetActive(true);
		} else {		
			_nextBtn.gameObject.SetActive(false);
		}
		if (_sharkNumber == 1) {

			iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x" , -4.425316f , "time" , 1.0f , 
			                                                     "delay" , 0.0f ,
			                                                     "easetype" , iTween.EaseType.spring));
			Invoke("CheckLockUI" , 1.0f);
			
			_shark1.MoveInGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			//price panel move out
			iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, 
			                                                          "time", 1.0f, "delay", 0.0f,
			                                                          "islocal", true,
			                                                          "easetype" , iTween.EaseType.spring));
			// Going back from shark 2 pushes index 1 out; with _buttonPressed false, as when
			// SharkSelection opens the carousel, nothing is pushed.
			if (_buttonPressed) {
				if (_nextButton == 1) {
					iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
					                                                     "delay" , 0.0f , 
					                                                     "easetype" , iTween.EaseType.spring,
					                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				} else if (_nextButton == 0) {
					iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
					                                                     "delay" , 0.0f , 
					                                                     "easetype" , iTween.EaseType.spring,
					                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				}
			}
		} else if (_sharkNumber == 2) {
			
			iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x" , -4.425316f , "time" , 1.0f , 
			                                                     "delay" , 0.0f ,
			                                                     "easetype" , iTween.EaseType.spring));
			Invoke("CheckLockUI" , 1.0f);
			//price panel move in
			iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 372, 
			                                                          "time", 1.0f, "delay", 0.0f,
			                                                          "islocal", true,
			                                                          "easetype" , iTween.EaseType.spring));
			_shark2.MoveInGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			if (_nextButton == 1) {
				iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark1.MoveOutGUI();
			} else if (_nextButton == 0) {
				iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark3.MoveOutGUI();
			}
		} else if (_sharkNumber == 3) {
			
			iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x" , -4.425316f , "time" , 1.0f , 
			                                                     "delay" , 0.0f ,
			                                                     "easetype" , iTween.EaseType.spring));
			Invoke("CheckLockUI" , 1.0f);
			_shark1.MoveOutGUI();
			_shark3.MoveInGUI();
			_shark5.MoveOutGUI();
			if (_nextButton == 1) {
				iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark2.MoveOutGUI();
				//price panel move out
				iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, 
				                                                          "time", 1.0f, "delay", 0.0f,
				                                                          "islocal", true,
				                                                          "easetype" , iTween.EaseType.spring));
			} else if (_nextButton == 0) {
				iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark4.MoveOutGUI();
			}
		} else if (_sharkNumber == 4) {
			
			iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x" , -4.425316f , "time" , 1.0f , 
			                                                     "delay" , 0.0f ,
			                                                     "easetype" , iTween.EaseType.spring));
			Invoke("CheckLockUI" , 1.0f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark4.MoveInGUI();
			//price panel move out
			iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, 
			                                                          "time", 1.0f, "delay", 0.0f,
			                                                          "islocal", true,
			                                                          "easetype" , iTween.EaseType.spring));
			if (_nextButton == 1) {
				iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark3.MoveOutGUI();
			} else if (_nextButton == 0) {
				iTween.MoveTo(_skarkPlayer[4].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark5.MoveOutGUI();
			}
		} else if (_sharkNumber == 5) {
			
			iTween.MoveTo(_skarkPlayer[4].gameObject,iTween.Hash("x" , -4.425316f , "time" , 1.0f , 
			                                                     "delay" , 0.0f ,
			                                                     "easetype" , iTween.EaseType.spring));
			Invoke("CheckLockUI" , 1.0f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			//price panel move out
			iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, 
			                                                          "time", 1.0f, "delay", 0.0f,
			                                                          "islocal", true,
			                                                          "easetype" , iTween.EaseType.spring));
			_shark5.MoveInGUI();
			if (_nextButton == 1) {
				iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x" , 100 , "time" , 1.0f , 
				                                                     "delay" , 0.0f , 
				                                                     "easetype" , iTween.EaseType.spring,
				                                                     "OnComplete" , "TitlePosiReset", "OnCompleteTarget", this.gameObject));
				_shark4.MoveOutGUI();
			} else if (_nextButton == 0) {
			}
		}
	}	
	/// <summary>
	/// Completion callback of the BackToTheme slides, reached only through its name string. It
	/// parks all five carousel sharks at a smaller x than TitlePosiReset uses, keeping the
	/// underwater shark's y and z.
	/// </summary>
	private void SetSharkPosi () {
		print("SetSharkPosi Called");
		_skarkPlayer[0].gameObject.transform.position = new Vector3(-63.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		_skarkPlayer[1].gameObject.transform.position = new Vector3(-63.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		_skarkPlayer[2].gameObject.transform.position = new Vector3(-63.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		_skarkPlayer[3].gameObject.transform.position = new Vector3(-63.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
		_skarkPlayer[4].gameObject.transform.position = new Vector3(-63.02177f , _underWaterShark.gameObject.transform.position.y , _underWaterShark.gameObject.transform.position.z ) ;
	}
	/// <summary>
	/// Buys sharks 2..5 for 5000, 10000, 15000 and 20000 cash, setting flag sharkbuy - 2. For
	/// example, with 12000 cash, buying shark 3 leaves 2000 and sets _sharkBought[1]. Short cash
	/// shows the not-enough popup instead, and any other sharkbuy value does nothing.
	/// </summary>
	public void BuyShark (int sharkbuy) {
		if (sharkbuy == 2) {
			if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 5000) {
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 5000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0] , 1);
				iTween.FadeTo(_sharkBougt.gameObject , iTween.Hash("alpha" , 1 ,
				                                                   "time" , 0.5f ,
				                                                   "delay" , 0.0f ,
				                                                   "easetype" , iTween.EaseType.spring ,
				                                                   "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject , iTween.Hash("alpha" , 1 ,
				                                                       "time" , 0.5f ,
				                                                       "delay" , 0.0f ,
				                                                       "easetype" , iTween.EaseType.spring ,
				                                                       "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
			}
		} else if (sharkbuy == 3) {
			if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 10000) {
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 10000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1] , 1);
				iTween.FadeTo(_sharkBougt.gameObject , iTween.Hash("alpha" , 1 ,
				                                                   "time" , 0.5f ,
				                                                   "delay" , 0.0f ,
				                                                   "easetype" , iTween.EaseType.spring ,
				                                                   "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));

				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject , iTween.Hash("alpha" , 1 ,
				                                                       "time" , 0.5f ,
				                                                       "delay" , 0.0f ,
				                                                       "easetype" , iTween.EaseType.spring ,
				                                                       "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
			}
		} else if (sharkbuy == 4) {
			if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 15000) {
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 15000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[2] , 1);
				iTween.FadeTo(_sharkBougt.gameObject , iTween.Hash("alpha" , 1 ,
				                                                   "time" , 0.5f ,
				                                                   "delay" , 0.0f ,
				                                                   "easetype" , iTween.EaseType.spring ,
				                                                   "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));

				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject , iTween.Hash("alpha" , 1 ,
				                                                       "time" , 0.5f ,
				                                                       "delay" , 0.0f ,
				                                                       "easetype" , iTween.EaseType.spring ,
				                                                       "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
			}
		} else if (sharkbuy == 5) {
			if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 20000) {
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 20000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3] , 1);
				iTween.FadeTo(_sharkBougt.gameObject , iTween.Hash("alpha" , 1 ,
				                                                   "time" , 0.5f ,
				                                                   "delay" , 0.0f ,
				                                                   "easetype" , iTween.EaseType.spring ,
				                                                   "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				iTween.FadeTo(_notEnoughMoney.gameObject , iTween.Hash("alpha" , 1 ,
				                                                       "time" , 0.5f ,
				                                                       "delay" , 0.0f ,
				                                                       "easetype" , iTween.EaseType.spring ,
				                                                       "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
			}
		}
	}
	/// <summary>
	/// Completion callback of each popup fade-in; it fades both popups out after a 0.2 s delay, so
	/// a popup fades in for 0.5 s and then away.
	/// </summary>
	private void PopUpClose () {
		iTween.FadeTo(_notEnoughMoney.gameObject , iTween.Hash("alpha" , 0 ,
		                                                       "time" , 0.5f ,
		                                                       "delay" , 0.2f ,
		                                                       "easetype" , iTween.EaseType.spring));
		iTween.FadeTo(_sharkBougt.gameObject , iTween.Hash("alpha" , 0 ,
		                                                   "time" , 0.5f ,
		                                                   "delay" , 0.2f ,
		                                                   "easetype" , iTween.EaseType.spring));
	}
	
	/// <summary>
	/// Hides the price text, buy button and bubble for every shark whose flag is 1; it never shows
	/// them again, so an owned shark stays without price.
	/// </summary>
	public void SharkCheck () {
		if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1) {
			_shark2Price.text = string.Empty;
			buy1.GetComponent<GUITexture>().enabled = false ;
			_shark2Bubble.GetComponent<GUITexture>().enabled = false ;
		} 
		if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1) {
			_shark3Price.text = string.Empty;
			buy2.GetComponent<GUITexture>().enabled = false ;
			_shark3Bubble.GetComponent<GUITexture>().enabled = false ;
		} 		
		if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1) {
			_shark4Price.text = string.Empty;
			buy3.GetComponent<GUITexture>().enabled = false ;
			_shark4Bubble.GetComponent<GUITexture>().enabled = false ;
		} 		
		if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1) {
			_shark5Price.text = string.Empty;
			buy4.GetComponent<GUITexture>().enabled = false ;
			_shark5Bubble.GetComponent<GUITexture>().enabled = false ;
		} 
	}
	
	/// <summary>
	/// Shows the lock icon when the current shark's flag is not 1. Shark 1 is never locked, and for
	/// shark 2 an owned flag also deactivates the price panel.
	/// </summary>
	public void CheckLockUI () {
		if (_sharkNumber == 1) {
			_lock.GetComponent<GUITexture>().enabled = false ;
		} else if (_sharkNumber == 2) {
			if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1) {
				_lock.GetComponent<GUITexture>().enabled = false ;
				Panel_BuyShark2.gameObject.SetActive(false);
			} else {
				_lock.GetComponent<GUITexture>().enabled = true ;
			}
		} else if (_sharkNumber == 3) {
			if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1) {
				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				_lock.GetComponent<GUITexture>().enabled = true ;
			}
		} else if (_sharkNumber == 4) {
			if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1) {
				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				_lock.GetComponent<GUITexture>().enabled = true ;
			}
		} else if (_sharkNumber == 5) {
			if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1) {
				_lock.GetComponent<GUITexture>().enabled = false ;
			} else {
				_lock.GetComponent<GUITexture>().enabled = true ;
			}
		}
	}
	/// <summary>
	/// Hides every shark model and its teeth; it is called with a one-second delay when leaving the
	/// carousel.
	/// </summary>
	private void SharkOff () {
		for (int _i = 0 ; _i < _sharkVisible.Length ; _i++) {
			_sharkVisible[_i].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[_i].gameObject.SetActive( false);
		}
	}
	/// <summary>
	/// Shows every shark model and its teeth; SharkSelection invokes it 0.2 s after the carousel
	/// opens.
	/// </summary>
	private void SharkOn () {
		for (int _i = 0 ; _i < _sharkVisible.Length ; _i++) {
			_sharkVisible[_i].GetComponent<Renderer>().enabled = true ;
			_sharkTeeth[_i].gameObject.SetActive (true);
		}
	}
	
	
	public void ShowSharkPopup()
	{
		mg_showSharkBuy.SetActive(true);	
	}
	public void RemovePopUp()
	{
		mg_showSharkBuy.SetActive(false);
	}
	
	
	
	
	
	
	/// <summary>
	/// Invoked by name from Start.
	/// </summary>
	public void RateGameNow()
	{
		mg_showRateMe.SetActive(true);
	}
	/// <summary>
	/// Opens the store listing and stores "true", so Start stops scheduling the prompt.
	/// </summary>
	public void RateYes()
	{
		mg_showRateMe.SetActive(false);
		Application.OpenURL("market://details?id=com.example.sharkgame");
		PlayerPrefs.SetString(SharkGameEnum._ratedGame,"true");
	}
	/// <summary>
	/// Closes the prompt; sv_noRate is not read in this class, so Start still prompts on later even
	/// opens.
	/// </summary>
	public void RateNo()
	{
		mg_showRateMe.SetActive(false);
		StaticVariables.sv_noRate = true;
	}
	#region Checks
	/// <summary>
	/// Delegates to HideWhenUnlocked, which SharkSelection calls before SharkCheck.
	/// </summary>
	public void CheckShark()
	{
		mscript_checkSharks.UnlockCheck();
	}
	#endregion
	#region Video Ad
	/// <summary>
	/// Seeds five required videos on first run, then updates the label.
	/// </summary>
	private void CheckForVideoAvailablity(){
		
		if(!PlayerPrefs.HasKey(videosKey)){
			PlayerPrefs.SetInt(videosKey,5);
		}
		
		SetVideoCount();
	}
	
	/// <summary>
	/// The label is only rewritten while the count is above zero; at zero or below it keeps its
	/// last text.
	/// </summary>
	private void SetVideoCount(){
		
		if(PlayerPrefs.GetInt(videosKey)>0){
			Text_5Video.text = "Watch "+PlayerPrefs.GetInt(videosKey,5)+" Videos to\nUnlock the Shark";
		}
	}
	/// <summary>
	/// Only records the requested video type; nothing here plays the video.
	/// </summary>
	public void WatchVideo(int type)
	{
		selectedVideoType = type;
	
	}
	/// <summary>
	/// Reward handler. It lowers the stored count by one, saves it and refreshes the label. At zero
	/// or below it unlocks shark 2 the same way a purchase does, shows the bought popup and
	/// refreshes the lock; each call at or below zero repeats that unlock. For example, with one
	/// left the count drops to 0, shark 2 unlocks, and "0" is returned.
	/// </summary>
	public string watchSuccess()
	{
		Debug.Log("watchSuccess::");

		int videosLeft = PlayerPrefs.GetInt(videosKey,5);
		videosLeft--;

		PlayerPrefs.SetInt(videosKey,videosLeft);
		
		SetVideoCount();
		Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey,5));
		if(PlayerPrefs.GetInt(videosKey,5) <= 0){
			PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0] , 1);
			iTween.FadeTo(_sharkBougt.gameObject , iTween.Hash("alpha" , 1 ,
			                                                   "time" , 0.5f ,
			                                                   "delay" , 0.0f ,
			                                                   "easetype" , iTween.EaseType.spring ,
			                                                   "Oncomplete" , "PopUpClose" , "OnCompleteTarget" , this.gameObject));
			_lock.GetComponent<GUITexture>().enabled = false ;
			CheckLockUI();
		}
		
		// Returns the remaining count as text, which may be zero or negative.
		return "" + PlayerPrefs.GetInt(videosKey,5);
		
	}
	#endregion
}
