/*
 * Runs one level scene. Start takes the level number from the scene name, picks a kill target from
 * a window kept in StaticVariables (or reuses the stored target on a retry), and sizes and places
 * the win-board textures. Each frame, once TargetsFinished reaches LevelTarget and TimeManager
 * reports no failure, the LevelCompleted latch is set, win music plays, and FinishLevel runs a
 * second later to unlock the next island and run LevelCompleteUI. Failure goes through
 * LevelHasFailed, which the quit popup and the rejected-video handler also call. checkAdd lets
 * only one ad call, win or fail, fire per scene load.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Filled by the first instance enabled while it is empty, and cleared by OnDisable whenever
	/// any instance is disabled.
	/// </summary>
	public static GameManager _gameManagerScript;
	/// <summary>
	/// _levelFailMusicPlay is a 0/1 flag that keeps LevelHasFailed from starting the fail music a
	/// second time.
	/// </summary>
	public int LevelTarget, CurrentLevel, Bonus,_levelFailMusicPlay;
	/// <summary>
	/// This class only resets TargetsFinished to zero, so it must be raised from outside for the
	/// completion check in Update to pass.
	/// </summary>
	public static int TargetsFinished,_killnumber;
	/// <summary>
	/// Latch that stops Update from starting the win sequence again on later frames while the
	/// target stays met.
	/// </summary>
	public static bool LevelCompleted;
	public GUIText ScoreHUD, CounterText;
	public GUITexture CongratsBoard, NextButton, Share;
	public GameObject WishBoard, Controlls, gameHUD;
	public GameObject _adFREE;
	public static int TargetRef;
	/// <summary>
	/// Floor of the random target range, copied from StaticVariables._presentKillTask in Start and
	/// then possibly moved up to the level's minimum.
	/// </summary>
	public static int _prevTask;
	public UIparent _LevelWinPage;
	public UIparent _GameWinPage;
	public GUIText ScoreText, TotalScore, BonusScore;
	public AudioSource _peopleScream;
	public AudioSource _levelFailMusic;
	public AudioSource _winMusic;
	/// <summary>
	/// Set by whichever of the win or fail paths runs first, so the ad invoke fires once per scene
	/// load.
	/// </summary>
	public bool checkAdd;
	//menuGames start
	public GameObject mg_quitLevelPop;
	public GameObject mg_winTxt;
	public GameObject mg_rateUs;

	public GameObject unlockall;
	public GameObject Btn_Video;


	/// <summary>
	/// Reference layout size that GuiTextureSizer scales every texture from.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void OnEnable()
	{
		if(_gameManagerScript==null)
		{
			_gameManagerScript = this;
			// Only the instance that fills the empty slot forces the shark choice to 1, and only
			// in the intro scene.
			if(Application.loadedLevelName=="IntroScene")
			{
				StaticVariables._sharkSelected=1;
			}
		}
	}

	void OnDisable()
	{
		if(_gameManagerScript!=null)
			_gameManagerScript = null;
	}

	void Start () 
	{
		unlockall.SetActive (false);
		// FindGameObjectWithTag only finds active objects, so the popup must start active and is
		// hidden right after it is stored for RatePopUp.
		mg_rateUs = GameObject.FindGameObjectWithTag ("RatePop").gameObject;
		mg_rateUs.SetActive (false);
		mg_quitLevelPop.SetActive (false);

		if (Application.loadedLevelName == "IntroScene") {
			mg_winTxt.SetActive (false);
		
		}

		checkAdd = false;
		_levelFailMusicPlay = 0;
		_peopleScream = GameObject.FindGameObjectWithTag("PeopleScream").GetComponent<AudioSource>();
		_levelFailMusic = GameObject.FindGameObjectWithTag("LevelFailMusic").GetComponent<AudioSource>();
		_winMusic = GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();
		_prevTask=StaticVariables._presentKillTask;
		gameHUD = GameObject.Find("HealthBarObjs");

		// The intro scene name has no level number, so parsing is skipped there. The saved "Level"
		// pref is what LevelFail reloads on retry.
		if(Application.loadedLevelName!="IntroScene")
		{
			AssignCurrentLevel();
			PlayerPrefs.SetInt("Level",CurrentLevel);
		}

		if(!StaticVariables._retryMission)
		{
			// Once the stored target reaches 12 or more, the floor falls back to 3.
			if(StaticVariables._presentKillTask>=12)
			{
				StaticVariables._presentKillTask=3;
				_prevTask=3;
			}

			// A level's floor and ceiling are raised only when the floor is still 3 or lower. For
			// example, level 2 gives floor 3 and ceiling 5, so the target is 3 or 4. Otherwise the
			// previous target stays the floor and the ceiling carries over.
			if(StaticVariables._currentLevel==2&&_prevTask<=3)
			{	
				_prevTask=3;
				StaticVariables._limitInc=5;
			}
			else if(StaticVariables._currentLevel==3&&_prevTask<=3)
			{
				_prevTask=6;
				StaticVariables._limitInc=8;
			}
			else if(StaticVariables._currentLevel==4&&_prevTask<=3)
			{
				_prevTask=9;
				StaticVariables._limitInc=11;
			}
			else if(StaticVariables._currentLevel==5&&_prevTask<=3)
			{
				_prevTask=12;
				StaticVariables._limitInc=14;
			}
			Debug.Log("Count :" +_prevTask+":::::"+StaticVariables._limitInc);
			// Random.Range(int,int) excludes the upper bound, so floor 6 and ceiling 8 give 6 or
			// 7. The post-increment only leaves _prevTask one up; the next Start copies it afresh.
			LevelTarget = UnityEngine.Random.Range(_prevTask++, StaticVariables._limitInc);
			// Each fresh start widens the window by one until the ceiling is 15, so targets stay
			// at 14 or below.
			if(StaticVariables._limitInc<15)
			{
				StaticVariables._limitInc++;
			}

			_killnumber=LevelTarget;
			// Stored so a retry reuses this target and the next fresh start uses it as the floor.
			StaticVariables._presentKillTask=LevelTarget;
		}
		else
		{
			LevelTarget=StaticVariables._presentKillTask;
			// Cleared so the next load after this retry picks a fresh target again.
			StaticVariables._retryMission=false;
		}

		TargetRef=LevelTarget;
		CounterText = GameObject.Find("CounterText").GetComponent<GUIText>();
		// Undoes the pause set by QuitLevelPopUp if the scene was reloaded while paused.
		Time.timeScale = 1;
		WishBoard.gameObject.SetActive(false);
		// Statics keep their values across scene loads, so the counter and latch must be reset for
		// each level.
		TargetsFinished = 0;
		LevelCompleted = false;
		Controlls = GameObject.Find("Controlls");
		
		//===Screen Scale Method====
		GuiTextureSizer(CongratsBoard, 852, 606);
		GuiTextureSizer(NextButton, 84, 83);
		ScoreHUD = GameObject.Find("ScoreHUD").GetComponent<GUIText>();
		GuiTextureSizer(Share, 84, 83);
		
		
		// GUITexture positions are viewport fractions, so these place the boards relative to the
		// screen.
		CongratsBoard.transform.position = new Vector3(0.2f, 0.15f, 0);
		NextButton.transform.position = new Vector3(0.65f,0.2f,1f);
		Share.transform.position = new Vector3(0.40f,0.2f,1f);

		// Ad calls are skipped when no ads manager exists in the scene.
		if(MyAdsManager.myScript != null)
		{
			MyAdsManager.myScript.IngameAd(StaticVariables._levelSelected);
			MyAdsManager.HideGPlusBtn();

		}

		 print("calling add in INGAME");

	}
	
	void Update () 
	{
		// Score HUD
		ScoreHUD.text = PlayerPrefs.GetInt("LevelScore").ToString();
		
		if(TargetsFinished >= LevelTarget && !TimeManager.LevelFailed && !LevelCompleted)
		{
			LevelCompleted = true;
			if(_peopleScream.isPlaying)
			{
				_peopleScream.Stop();
			}
			if(!_winMusic.isPlaying)
			{
				_winMusic.Play();
			}

			// The one-second delay lets the win music start before FinishLevel disables the
			// controls and shows the board.
			Invoke("FinishLevel",1f);
			Debug.Log("Level Complete");
			GameObject.Find("HealthBarObjs").SetActive(false);
		}
		InputActions();
	}

	void InputActions()
	{

		if(Input.GetKeyDown(KeyCode.Escape)&&Controller.sb_taskSeen)
		{
		}
	}
	
	void AssignCurrentLevel()
	{
		string Level = Application.loadedLevelName;
		// Drops the first five characters, so "Level7" gives 7 and _nextLevel 8. int.Parse throws
		// if the rest is not an integer.
		CurrentLevel = int.Parse(Level.Substring(5));
		StaticVariables._currentLevel=CurrentLevel;
		StaticVariables._levelSelected=CurrentLevel;
		StaticVariables._nextLevel=CurrentLevel+1;
		Debug.Log("Curr Level Is _"+CurrentLevel);
	}
	
	void FinishLevel()
	{
		Controlls.gameObject.SetActive(false);
		
		// The unlock only moves up. Finishing level 3 stores 4 unless the stored value is already
		// 4 or more.
		if(CurrentLevel+1>PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked))
		{
			PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked,CurrentLevel+1);
		}
		
		LevelCompleteUI();
	}

	void OnGUI()
	{
		CounterText.text = TargetsFinished.ToString() + "/" + LevelTarget.ToString();
	}
	
	/// <summary>
	/// Width and height scale separately. On a 1920x1080 screen, 84x83 becomes 126 by about 112
	/// pixels.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName,float textureWidth,float textureHeight)
	{guitextureName.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}

	void LevelCompleteUI()
	{
		 _LevelWinPage.MoveInGUI();

		iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f,"delay",1.2f, "easetype",iTween.EaseType.linear));

		if(Application.loadedLevelName=="IntroScene")
		{
			Invoke("TextMsgWin",1f);
		}
		// Random.Range(4,6) yields 4 or 5, so level 3 gives a bonus of 120 or 150.
		Bonus=CurrentLevel*10*UnityEngine.Random.Range(4,6);
		
		PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus));
		
		ScoreText.text = PlayerPrefs.GetInt("LevelScore").ToString();
		TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore.text = Bonus.ToString();
		
		Debug.Log("SCORE:::");
		
		// Each score falls into exactly one cash tier. For example, a level score of 1200 adds
		// 900.
		if(PlayerPrefs.GetInt("LevelScore")<500)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+500);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=500&&PlayerPrefs.GetInt("LevelScore")<1000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+750);
		
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=1000&&PlayerPrefs.GetInt("LevelScore")<2000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+900);
		
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=2000&&PlayerPrefs.GetInt("LevelScore")<3000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+1000);
		
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=3000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+1250);
		
		}


		if(!checkAdd)
		{
			checkAdd=true;
			Invoke ("LevelCompletedADD", 0f);


		}






		//Display Buy Popup
		//Priority Order: 1. Buy Levels 
		//				  2. Buy Sharks		
		if(StaticVariables.sv_allLevelsUnlocked==false)
		{
			if(StaticVariables._lvl1played==2&&CurrentLevel==1)
			{
				BuyLevelsCall();
			}
			else if(StaticVariables._lvl2played==2&&CurrentLevel==2)
			{
				BuyLevelsCall();
			}
			else if(StaticVariables._lvl3played==2&&CurrentLevel==3)
			{
				BuyLevelsCall();
			}
			else if(StaticVariables._lvl5played==1&&CurrentLevel==5)
			{
				BuyLevelsCall();
			}
		}
		// This block is independent of the levels block, so both popup calls can run on the same
		// completion.
		if(StaticVariables.sv_allSharksUnlocked==false)
		{
			if(StaticVariables._lvl2played==0&&CurrentLevel==2)
			{
				BuySharksCall();
			}
			else if(StaticVariables._lvl3played==0&&CurrentLevel==3)
			{
				BuySharksCall();
			}
			else if(StaticVariables._lvl4played==1&&CurrentLevel==4)
			{
				BuySharksCall();
			}
			else if(StaticVariables._lvl5played==2&&CurrentLevel==5)
			{
				BuySharksCall();
			}
		}
	}

	void GameCompleteUI()
	{
		
	}

	public  void LevelHasFailed()
	{
		if(_peopleScream.isPlaying)
		{
			_peopleScream.Stop();
		}

		// The flag keeps the fail music from restarting on later calls, even after the music ends.
		if(!_levelFailMusic.isPlaying && _levelFailMusicPlay==0)
		{
			_levelFailMusic.Play();
			_levelFailMusicPlay=1;
		}
		// Saving the target lets a retry from the fail screen face the same number of kills.
		if(Application.loadedLevelName!="IntroScene")
			StaticVariables._presentKillTask = LevelTarget;


		gameHUD.gameObject.SetActive(false);
		Controlls.gameObject.SetActive(false);
		if(!checkAdd)
		{
		Invoke("LevelFailed",0f);

			checkAdd=true;
		}


	}

	public void Call_LFRjectedVideo()
	{
		// Setting LevelFailed first keeps Update's completion check from firing after this
		// failure.
		TimeManager.LevelFailed = true;
		LevelHasFailed();
		Controller.myScript._levelFail.gameObject.SetActive(true);
		PopUpScript.myScript.PopUp_Out();
	}
	
	

	
	
	
	public void VideoSucceseGiveHealth()
	{
		Controller.Health=25;
		// Health 25 gives a bar height of 2.12 × 25 = 53 reference pixels.
		Controller.myScript.GuiTextureSizer(Controller.myScript.HealthBar, 46,2.12f*Controller.Health);				
		
		TimeManager.instance.timerfalse=false;
		PopUpScript.myScript.PopUp_Out();
	}
	
	void LevelFailed()
	{
		Btn_Video.gameObject.GetComponent<Animator> ().enabled = true;
								unlockall.SetActive (true);
		if(MyAdsManager.myScript != null)
		{
		MyAdsManager.myScript.LevelFailAd(StaticVariables._levelSelected);
		}
	}

	void LevelCompletedADD()
	{
		// The running completion count is what the rate and share checks below receive.
		MyGamePrefs.LevelCompletCount++;

		print("calling add in LEVEL COMP");
		unlockall.SetActive (true);
		if(MyAdsManager.myScript != null)
		{
			
			MyAdsManager.myScript.LevelCompAd(StaticVariables._levelSelected);
			MyAdsManager.myScript.CheckRate(MyGamePrefs.LevelCompletCount,1);
			MyAdsManager.myScript.CheckShare(MyGamePrefs.LevelCompletCount,1);
		}

	}
	
	#region RatePopUp
	public void RatePopUp()
	{
		mg_rateUs.SetActive(true);
	}
	public void RateNow()
	{
		mg_rateUs.SetActive(false);
		Application.OpenURL("market://details?id=com.example.sharkgame");
		// Stored as the string "true" under the rated-game key.
		PlayerPrefs.SetString(SharkGameEnum._ratedGame,"true");
	}
	public void RateLater()
	{
		mg_rateUs.SetActive(false);
	}
	public void RateNo()
	{
		// Only a static flag, so the refusal lasts until the app exits.
		StaticVariables.sv_noRate = true;
		mg_rateUs.SetActive(false);
	}
	#endregion
	#region ShopItemsCalls
	public  void BuyLevelsCall()
	{
		Debug.Log("Calling buyLevels popup");
	}
	public  void BuySharksCall()
	{
		Debug.Log("Calling buySharks popup");
	}
	#endregion

	#region QuitLevelPopUp
	public void QuitLevelPopUp()
	{
		gameHUD.SetActive(false);
		Controlls.SetActive(false);
		
		mg_quitLevelPop.SetActive(true);
		
		// A time scale of zero stops the scaled-time game while the popup is open.
		Time.timeScale = 0;
	}
	public void YesQuitLevel()
	{
		mg_quitLevelPop.SetActive(false);
		// Time is restored before the fail sequence so scaled-time work such as Invoke delays runs
		// again.
		Time.timeScale = 1;
		// LevelFailed is set before LevelHasFailed so the win check in Update cannot also pass.
		TimeManager.LevelFailed = true;
		TimeManager.instance.CallLevelFail();
		LevelHasFailed();
	}
	public void NoQuitLevel()
	{
		
		mg_quitLevelPop.SetActive(false);
		Time.timeScale = 1;
		gameHUD.SetActive(true);
		Controlls.SetActive(true);
	}
	#endregion



	/// <summary>
	/// Invoked from LevelCompleteUI only in the intro scene, where Start hides this text.
	/// </summary>
	public void TextMsgWin()
	{

			mg_winTxt.SetActive (true);
	}
}
