/*
 * Routes game events to AdsManager and Play Game Services, and applies purchase and video rewards
 * through PlayerPrefs. The page hooks act only on Android and skip the ad call when
 * AdsManager.Instance is null. Rate and share prompts fire only on levels listed in AdsManager,
 * and the unlock dialog may be offered first. myScript is set in Awake and the coin key is copied
 * in Start, so coin methods must run after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour
{
	public static string _tempNeedAt="0";
	/// <summary>
	/// Static handle assigned in Awake; if several instances exist, the last one to wake is kept.
	/// </summary>
	public static MyAdsManager myScript;
	/// <summary>
	/// Only Native shows a prompt in CallRateAfterDelay and CallShareAfterDelay; Design falls
	/// through doing nothing.
	/// </summary>
	public enum PopUpTypes
	{
		Native,
		Design
	}
	public PopUpTypes PopUpType;
	/// <summary>
	/// PlayerPrefs key under which the coin balance is stored; it is null until Start copies it
	/// from SharkGameEnum.
	/// </summary>
	public static string TotalCoins;
	public static bool _tempbool = false;
	void Awake()
	{
		myScript = this;
	}
	void Start()
	{
		TotalCoins = SharkGameEnum._inGameCash;
	}
	//=====================
	// ADS RELATED METHODS
	//=====================
	public void Check_MoreGamesLink()
	{
        AdsManager.Instance.ShowMoreGames();
    }

 	/// <summary>
 	/// Unlike the other page hooks, this also runs the discount check, before the AdsManager null
 	/// test.
 	/// </summary>
 	public void MenuAd(int CurrentLevel)
 	{
 		if (Application.platform == RuntimePlatform.Android)
 		{
 			Check_DiscountPopUp();
            if (AdsManager.Instance != null)
            {
            	AdsManager.Instance.SetStatus(ReachedPage.Menu, CurrentLevel);
            }
 		}
	}

	public void IngameAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			
			if(AdsManager.Instance!=null)
			{
				AdsManager.Instance.SetStatus(ReachedPage.InGame, CurrentLevel);
			}
		}
	}

	public void LevelCompAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
            if (AdsManager.Instance != null)
            {
                // The one extra second is added to the configured delay: a levelCompleteAdDelay of
                // 2 passes 3 to SetStatusWithDelay.
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay + 1, CurrentLevel);
            }
            ShowGPlusBtn();
		}
	}
	public void LevelFailAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay + 1, CurrentLevel);
            }
            ShowGPlusBtn();
		}
	}

     public void RevivePopupAd(int currentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                // The revive ad reuses the level-fail delay, plus one second.
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.Revive, AdsManager.Instance.levelFailAdDelay + 1, currentLevel);
            }
        }
    }

	/// <summary>
	/// Starts sign-in only when not already signed in, so repeated calls do not re-prompt.
	/// </summary>
	public void Call_GPAuthenticate()
	{
		if(!PlayGameServicesHandler.Instance.IsSignedIn())
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		}
	}

	public static void ShowGPlusBtn()
	{
	}
	public static void HideGPlusBtn()
	{
	}

	/// <summary>
	/// The coin text is refreshed twice, once inside Add_Coins and once here.
	/// </summary>
	public void InAppPacks_Succes(int CoinsCount)
	{
		Add_Coins(CoinsCount);
		UpdateInGameCoinText();
		CheckInAppBtns();
	}
	public void NoAds()
	{
        AdsManager.Instance.PurchasedNoAds();
		CheckInAppBtns();
	}

	public void UnlockAll_Levels()
	{
		// Both keys are "LevelsUnlocked", so the 50 is written last and stands. At 5 or more,
		// CheckRate and CheckShare also stop offering the unlock dialog.
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked,5);
		PlayerPrefs.SetInt(MyGamePrefs.UnlockedLevels, 50);
		CheckInAppBtns();
	}

	public void UnlockAll_Upgrades()
	{
		// Marks every shark in the list as bought by writing 1, the value CheckRate and CheckShare
		// test against.
		for (int i = 0; i < SharkGameEnum._sharkBought.Length; i++) 
		{
			PlayerPrefs.SetInt(SharkGameEnum._sharkBought[i],1);
		}
		CheckInAppBtns();
	}

	/// <summary>
	/// CheckInAppBtns ends up running three times, once in each unlock method and once here.
	/// </summary>
	public void UnlockAll_UpgradesnLevels()
	{
		UnlockAll_Upgrades();
		UnlockAll_Levels();
		CheckInAppBtns();
	}

	public void Push_LB(int score)
	{
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score, null);
        print("Score Push Here");
	}
    public void Push_LB(long score)
    {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score, null);
        print("Score Push Here");
    }

	/// <summary>
	/// Tests only whether the key exists; its stored value is ignored.
	/// </summary>
	public static bool GetRate
	{
        get 
        {
            return PlayerPrefs.HasKey("RatedAlready");
        }
	}

	/// <summary>
	/// The loop does not stop after scheduling, so a level listed twice in rateLevels schedules two
	/// delayed prompts; only the unlock dialog path returns early.
	/// </summary>
	public void CheckRate(int CurrentLevel, float Delay)
	{
		for(int i = 0; i< AdsManager.Instance.rateLevels.Count; i++)
		{
			if(AdsManager.Instance.rateLevels[i] == CurrentLevel)
			{
				// The unlock dialog is considered only when fewer than 5 islands are unlocked and
				// none of the first four sharks is bought; _sharkBought must hold at least four
				// keys.
				if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked)< 5 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) != 1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) != 1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) != 1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) != 1)
				{
					// The integer Range excludes 3, giving 0, 1 or 2: two of three rolls show the
					// unlock dialog, and a 0 falls through to the delayed rate prompt.
					int RandomRate = UnityEngine.Random.Range(0,3);
					if(RandomRate == 1 || RandomRate == 2)
					{
						AdsManager.Instance.ShowUnlockDialog();
						return;
					}
					else
					{
						// Invoke looks the method up by name, so renaming CallRateAfterDelay
						// silently breaks the delayed prompt.
						Invoke("CallRateAfterDelay", Delay);
					}
				}
				else
				{
					Invoke("CallRateAfterDelay", Delay);
				}
			}
		}
    }

    /// <summary>
    /// Mirrors CheckRate with shareLevels and the share prompt, including the same 2-in-3 unlock
    /// dialog roll.
    /// </summary>
    public void CheckShare(int CurrentLevel, float Delay)
    {
        for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
        {
            if (AdsManager.Instance.shareLevels[i] == CurrentLevel)
            {
                if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) < 5 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) != 1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) != 1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) != 1 && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) != 1)
                {
                    int RandomRate = UnityEngine.Random.Range(0, 3);
					if(RandomRate == 1 || RandomRate == 2)
					{
						AdsManager.Instance.ShowUnlockDialog();
						return;
					}
					else
					{
						Invoke("CallShareAfterDelay", Delay);
					}
                    
                }
                else
                {
                    Invoke("CallShareAfterDelay", Delay);
                }
            }
        }
    }
	
	/// <summary>
	/// Rechecks the rated flag when the delay ends, since the player may have rated during the
	/// wait.
	/// </summary>
	void CallRateAfterDelay () {
       if(!AdsManager.Instance.IsRated)
       {
       		switch(PopUpType)
    		{
    			case PopUpTypes.Native:
    			Native_Rate();
    			break;

    			case PopUpTypes.Design:
    			break;
    		}
       }
	}

    void CallShareAfterDelay()
    {
        if (!AdsManager.Instance.IsShared)
        {
            switch (PopUpType)
            {
                case PopUpTypes.Native:
                    Native_Share();
                    break;

                case PopUpTypes.Design:
                    break;
            }
        }
    }
	
	public void ShowPromoPopup(string Description)
	{
		AdsManager.Instance.ShowPromoPopup();
	}

	public void CheckAch_Unlock()
	{
	}

	/// <summary>
	/// A key that is not yet stored reads as 0, so the first award of 500 stores 500.
	/// </summary>
	public void Add_Coins(int _coins)
	{
		PlayerPrefs.SetInt(TotalCoins, PlayerPrefs.GetInt(TotalCoins) + _coins);	
		UpdateInGameCoinText();
	}

	public int Get_Coins()
	{
		return PlayerPrefs.GetInt(TotalCoins);
	}

	public void Native_Share()
	{
		AdsManager.Instance.ShowShareDialog();
	}
    public void Native_Share(int _currentlevel)
    {
        AdsManager.Instance.ShowShareDialog(_currentlevel);
    }

    public void Native_Rate()
    {
        AdsManager.Instance.ShowRateDialog();
    }
	//=======================
	//Video Succes Calls
	//=======================
	public void VideoSucces_WatchandEarn()
	{
		// Adds a fixed 500 coins per completed rewarded video, matching the toast text.
		Add_Coins(500);
        ShowToastMsg("Congratulations you got 500 Coins..");
	}
	public void VideoSucces_UpgradeUnlock()
	{
        if (MenuManager._menuMgr!=null)
        {
            // watchSuccess returns the remaining video count as a string; exactly "0" means the
            // shark is now unlocked.
            string _videosLeft = MenuManager._menuMgr.watchSuccess();
            if (_videosLeft == "0")
                ShowToastMsg("Congratulations Shark is Unlocked..! Play with more Shark..!");
            else
                ShowToastMsg("Watch " + _videosLeft + " more video's to Unlock the Shark");
        }
	}
	public void VideoSucces_ResumeGame_Time()
	{
        if (TimeManager.instance != null)
        {
            TimeManager.instance.VideoSuccesForTime();
        }	
	}
	public void VideoSucces_ResumeGame_Health()
	{
        if (GameManager._gameManagerScript!=null)
        {
            GameManager._gameManagerScript.VideoSucceseGiveHealth();
        }
	}
    public void VideoSucces_ResumeGame_Life()
    {
        if (GameManagerUW._gameMgrUW!=null)
        {
            GameManagerUW._gameMgrUW.VideoSuccesGiveLife();
        }
    }
    public void VideoSucces_DoubleReward()
    {
        
    }

	public void Set_InAppPrice(UnityEngine.UI.Text _text, int _idcount)
	{
        // Shows the price cached in PlayerPrefs under the product id, or "Buy" if none is stored;
        // _idcount must be a valid index into productIds.
        _text.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[_idcount].id, "Buy");
	}
	public void Set_InAppPrice(GUIText _text, int _idcount)
	{
        _text.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[_idcount].id, "Buy");
	}
    public void ShowToastMsg(string _string)
    {
        StartCoroutine(ShowToastMessage(_string, 0));
    }
    public void ShowToastMsg(string _string , float _delay)
    {
        StartCoroutine(ShowToastMessage(_string, _delay));
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a positive delay stalls while Time.timeScale is 0; the
    /// coroutine also stops if this object is disabled.
    /// </summary>
    IEnumerator ShowToastMessage(string _string, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        AdsManager.Instance.ShowToast(_string);
    }

	/// <summary>
	/// Only ids 0 to 2 are handled; any other id does nothing. Id 0 calls PurchasedNoAds directly,
	/// so unlike NoAds it does not refresh the store buttons.
	/// </summary>
	public void InAppSucces(int _inAppId)
	{
		switch(_inAppId)
		{
			case 0:
                AdsManager.Instance.PurchasedNoAds();
				break;
			case 1:
				UnlockAll_Upgrades();
				break;
			case 2:
				UnlockAll_UpgradesnLevels();
				break;
		}
	}

	public void UpdateInGameCoinText()
	{
	}

	/// <summary>
	/// Refreshes the store locks only when a Store_Integer instance is registered; otherwise the
	/// call does nothing.
	/// </summary>
	public void CheckInAppBtns()
	{
		if(Store_Integer.myScripts!=null)
		{
			Store_Integer.myScripts.checkLocks();	
		}	
	}

	public void Check_DiscountPopUp()
	{
	}
}
