/*
 * Plays the game end to end under xUnit. Each test calls Launch to boot from a PlayerPrefs file in
 * the temp folder, then loads scenes and advances time with Engine.Run or Engine.Frame. It taps
 * buttons by name through Program.Tap or calls manager methods directly, then asserts on UI
 * objects, PlayerPrefs and static fields. Console output goes into a per-test StringWriter, and
 * Count tallies lines such as "Ad:", "Toast:" and "OpenURL:" to check what the game announced.
 * Game state lives in statics and PlayerPrefs, so Launch must come first, and Launch(false) keeps
 * the prefs file so counters carry over between launches.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game on the start's own scene layouts and plays it: loads, frames, taps
/// and button calls.
/// </summary>
public class GameTests
{
	/// <summary>
	/// One prefs file path shared by every test; a fresh Launch deletes it, which is how each test
	/// starts from empty PlayerPrefs.
	/// </summary>
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "shark-game-tests.prefs");
	/// <summary>
	/// xUnit builds a new class instance per test, so this log starts empty for each test and Count
	/// only sees that test's output.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// A launch of the app; a fresh one starts from empty PlayerPrefs.
	/// </summary>
	void Launch(bool fresh = true)
	{
		// File.Delete does not throw when the file is absent, so a fresh launch works even on the
		// very first run.
		if (fresh)
			File.Delete(prefs);
		// The flag is static and outlives a launch in the same process, so it is cleared before
		// booting to keep the previous launch's value out of Scenes.Boot.
		StaticVariables.sv_gameStarted = false;
		// Redirected before Boot so output written during startup, such as the menu ad line
		// counted right after the first launch, lands in the log.
		Console.SetOut(log);
		Scenes.Boot(prefs);
	}

	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		// Settling after the load lets the scene's start code run before any assertion reads its
		// objects.
		Engine.Run(Scenes.Settle);
	}

	static GameManager Play(string level)
	{
		Load(level);
		// The loaded level leaves its manager in this static field, which is read only after Load
		// has settled.
		return GameManager._gameManagerScript;
	}

	static GameManager Win(string level)
	{
		GameManager game = Play(level);
		// Setting the finished count equal to the target meets the level's goal; the following run
		// gives the win flow time to show its page, pay and save.
		GameManager.TargetsFinished = game.LevelTarget;
		Engine.Run(3.5f);
		return game;
	}

	/// <summary>
	/// Opens the scene, taps the button and gives the scene that the tap loaded.
	/// </summary>
	static string Press(string scene, string button)
	{
		Load(scene);
		Program.Tap(button);
		// The scene name is read straight after the tap without settling; callers that need the
		// new scene ready settle it themselves.
		return Application.loadedLevelName;
	}

	int Count(string text)
	{
		// Escaping makes characters like '.' and '?' in the text match literally; matches are
		// counted over everything logged so far in this test.
		return Regex.Matches(log.ToString(), Regex.Escape(text)).Count;
	}

	[Fact]
	public void MenuStart_CountsLaunches_SeedsLabels_AndAsksForARatingOnEvenLaunchesUntilRated()
	{
		Launch();
		MenuManager menu = MenuManager._menuMgr;
		// The first launch sets the open counter to 1 and seeds the video countdown at 5 and the
		// price labels.
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Assert.Equal("0", menu._cashText.text);
		Assert.Equal(5, PlayerPrefs.GetInt(MenuManager.videosKey));
		Assert.Equal("Watch 5 Videos to\nUnlock the Shark", menu.Text_5Video.text);
		Assert.All(menu.InAppTexts, price => Assert.Equal("Buy", price.text));
		Assert.Equal(1, Count("Ad: Menu ad"));
		Engine.Run(1);
		// On launch 1 (odd) the rate prompt stays hidden after a second; on launch 2 below it
		// appears.
		Assert.False(menu.mg_showRateMe.activeSelf);

		// Cash is written before a non-fresh relaunch, so the second menu shows 1234.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 1234);
		Launch(false);
		Assert.Equal(2, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Assert.Equal("1234", MenuManager._menuMgr._cashText.text);
		Engine.Run(1);
		Assert.True(MenuManager._menuMgr.mg_showRateMe.activeSelf);
		MenuManager._menuMgr.RateYes();
		Assert.False(MenuManager._menuMgr.mg_showRateMe.activeSelf);
		// RateYes stores "true" under the rated key, which is why launch 4 below, though even,
		// shows no prompt.
		Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));

		Launch(false);
		Launch(false);
		Engine.Run(1);
		Assert.Equal(4, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Assert.False(MenuManager._menuMgr.mg_showRateMe.activeSelf);
	}

	[Fact]
	public void MenuPages_EachButtonShowsItsPage_AndTheAddFreeOfferHidesOncePaid()
	{
		Launch();
		MenuManager menu = MenuManager._menuMgr;
		UIparent[] pages = { menu._menuPage, menu._playGame, menu._settingsPage, menu._storePage };
		// Asserts that exactly the given page is active among the four and the rest are hidden.
		Action<UIparent> only = shown => Assert.All(pages, page => Assert.Equal(page == shown, page.gameObject.activeSelf));
		only(menu._menuPage);
		Assert.True(menu.adsfree.activeSelf);
		menu.PlayButton();
		only(menu._playGame);
		Assert.False(menu.adsfree.activeSelf);
		menu.SettingsButton();
		only(menu._settingsPage);
		menu.StoreButton();
		only(menu._storePage);
		menu.MenuUI();
		only(menu._menuPage);
		Assert.True(menu.adsfree.activeSelf);

		// The same key and value that InAppSucces(0) writes, so MenuUI now hides the ads-free
		// offer.
		PlayerPrefs.SetString("NoAdsRequired", "success");
		menu.MenuUI();
		Assert.False(menu.adsfree.activeSelf);
	}

	[Fact]
	public void SharkCarousel_ArrowsStepOneToFive_HideAtTheEnds_AndTheLockFollowsOwnership()
	{
		Launch();
		MenuManager menu = MenuManager._menuMgr;
		// Index 1 stands for shark 3: BuyShark(2) later writes index 0, so index i maps to shark
		// i+2. Here it leaves the lock off for shark 3 only.
		PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
		menu.SharkSelection();
		// Each carousel move is followed by 1.5 seconds so the swim animation can finish before
		// positions and buttons are checked.
		Engine.Run(1.5f);
		Assert.Equal(1, MenuManager._sharkNumber);
		Assert.True(menu._shark1.gameObject.activeSelf);
		Assert.False(menu._prevBtn.activeSelf);
		Assert.False(menu._lock.enabled);
		for (int shark = 2; shark <= 5; shark++)
		{
			menu.NextButton();
			Engine.Run(1.5f);
			Assert.Equal(shark, MenuManager._sharkNumber);
			// Shark 1 is free and shark 3 is owned, so the lock shows for sharks 2, 4 and 5.
			Assert.Equal(shark != 3, menu._lock.enabled);
		}
		Assert.False(menu._nextBtn.activeSelf);
		Assert.True(menu._shark5.gameObject.activeSelf);
		for (int shark = 4; shark >= 1; shark--)
		{
			menu.PrevButton();
			Engine.Run(1.5f);
			Assert.Equal(shark, MenuManager._sharkNumber);
		}
		Assert.False(menu._prevBtn.activeSelf);
		Assert.True(menu._nextBtn.activeSelf);
		Assert.False(menu._lock.enabled);
		// Shark 2 swam out when shark 1 came back, and was parked off screen.
		Assert.Equal(-53.02177f, menu._skarkPlayer[1].transform.position.x);

		menu.SharkDisplay();
		Assert.True(menu._sharkDisplay.gameObject.activeSelf);
		Assert.True(MenuManager._underSea);
		menu.BackToTheme();
		Engine.Run(1.5f);
		Assert.True(menu._playGame.gameObject.activeSelf);
		Assert.False(menu._sharkSelection.gameObject.activeSelf);
		Assert.False(menu._sharkDisplay.gameObject.activeSelf);
		Assert.Equal(-63.02177f, menu._skarkPlayer[0].transform.position.x);
	}

	[Fact]
	public void BuyShark_TheExactPriceBuysIt_OneCoinLessShowsNotEnoughMoney()
	{
		Launch();
		MenuManager menu = MenuManager._menuMgr;
		// One coin below the 5000 that buys shark 2 further down; the warning is fully shown at
		// 0.6 seconds and faded out a second later, and nothing is spent.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 4999);
		menu.BuyShark(2);
		Engine.Run(0.6f);
		Assert.Equal(1, menu._notEnoughMoney.color.a);
		Engine.Run(1);
		Assert.Equal(0, menu._notEnoughMoney.color.a);
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.Equal(4999, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));

		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 5000);
		menu.BuyShark(2);
		Engine.Run(0.2f);
		Assert.True(menu._sharkBougt.color.a > 0);
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		// 5000 minus a price of 5000 leaves 0, and the menu label updates at once.
		Assert.Equal("0", menu._cashText.text);
	}

	[Fact]
	public void UpgradeVideos_FiveCountDownToZeroAndUnlockShark2_WithAToastEach()
	{
		Launch();
		// The countdown starts at 5; videos one to four toast the remaining 4, 3, 2, 1, and the
		// fifth unlocks shark 2 and leaves 0. A frame is run so each toast is logged.
		for (int left = 4; left > 0; left--)
		{
			MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
			Engine.Frame();
			Assert.Equal(1, Count("Toast: Watch " + left + " more video's to Unlock the Shark"));
			Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		}
		MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
		Engine.Frame();
		Assert.Equal(1, Count("Toast: Congratulations Shark is Unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.Equal(0, PlayerPrefs.GetInt(MenuManager.videosKey));
	}

	[Fact]
	public void MenuAd_ShownAtStart_CloseHidesIt_AndAClickOpensTheMarket()
	{
		Launch();
		MenuAdHandler ad = MenuAdHandler.Instance;
		Assert.True(ad.gameObject.activeSelf);
		Assert.NotNull(ad.menuAdBg.sprite);
		ad.Close();
		Assert.False(ad.gameObject.activeSelf);
		// The close message is logged only after time passes, so the run comes before the count.
		Engine.Run(1.5f);
		Assert.Equal(1, Count("Ad: menu ad closed"));

		// Reloading the menu shows the ad again, which is needed before ClickOnAd can be tried.
		Load("SharkMenu");
		MenuAdHandler.Instance.ClickOnAd();
		Assert.False(MenuAdHandler.Instance.gameObject.activeSelf);
		Assert.Equal(1, Count("OpenURL: " + AdsManager.Instance.menuAdMarketUrl));
	}

	[Fact]
	public void LevelPicker_StaysWithinOneToFifteen_LockedLevelsDoNothing_UnlockedOnesLoadThroughLoading()
	{
		Launch();
		Load("LevelSelection");
		LevelSelection picker = UnityEngine.Object.FindObjectOfType<LevelSelection>();
		// At level 1 the previous arrow turns off; 16 taps are more than the 14 needed to reach
		// 15, showing the picker stops there.
		Program.Tap("PrevButton");
		Assert.False(picker.PrevButton.enabled);
		Assert.False(picker.LevelLock.enabled);
		for (int i = 0; i < 16; i++)
			Program.Tap("NextButton");
		Assert.False(picker.NextButton.enabled);
		Assert.True(picker.LevelLock.enabled);
		// Level 15 is locked on a fresh launch, so tapping it loads nothing even after half a
		// second.
		Program.Tap("HiddenSelector");
		Engine.Run(0.5f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Program.Tap("PrevButton");
		Assert.True(picker.NextButton.enabled);

		// Unlocking up to 2 lets the tap go through the Loading scene, which moves on to Level2
		// after 0.2 seconds and saves 2 as the level.
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 2);
		Load("LevelSelection");
		Program.Tap("NextButton");
		Program.Tap("HiddenSelector");
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));

		// Back from the picker loads SharkSelection, and after settling the menu shows its shark
		// selection page instead of the main page.
		Assert.Equal("SharkSelection", Press("LevelSelection", "Back"));
		Engine.Run(Scenes.Settle);
		Assert.True(MenuManager._menuMgr._sharkSelection.gameObject.activeSelf);
		Assert.False(MenuManager._menuMgr._menuPage.gameObject.activeSelf);
	}

	[Fact]
	public void LevelStart_RollsTheTargetFromTheLevelsFloor_ShowsTheCounter_AndSavesTheLevel()
	{
		Launch();
		GameManager game = Play("Level3");
		// Level 3's target falls between 6 and 7, and the level number is saved on start.
		Assert.InRange(game.LevelTarget, 6, 7);
		Assert.Equal("0/" + game.LevelTarget, game.CounterText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));

		// Level 1 from the menu, on a fresh launch's ceiling.
		Load("SharkMenu");
		// With the ceiling at 3, level 1 from the menu rolls 1 or 2.
		StaticVariables._limitInc = 3;
		Assert.InRange(Play("Level1").LevelTarget, 1, 2);

		// After level 5's target of 12 or more, level 2 starts again from its own floor.
		Play("Level5");
		// Level 2 still rolls 3 or 4 after level 5, so a higher earlier target does not lift the
		// next level's range.
		Assert.InRange(Play("Level2").LevelTarget, 3, 4);
	}

	[Fact]
	public void LevelWon_CompletesOnce_UnlocksTheNextLevel_AndPaysBonusTotalAndCashByBand()
	{
		Launch();
		// A score of 3000 on level 3 pays 1250 cash, a bonus of 120 or 150, and unlocks up to
		// level 4.
		PlayerPrefs.SetInt("LevelScore", 3000);
		GameManager game = Win("Level3");
		Assert.True(game._LevelWinPage.gameObject.activeSelf);
		Assert.Contains(game.Bonus, new[] { 120, 150 });
		Assert.Equal(game.Bonus.ToString(), game.BonusScore.text);
		Assert.Equal((3000 + game.Bonus).ToString(), game.TotalScore.text);
		Assert.Equal(1250, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(4, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
		Assert.Equal(1, MyGamePrefs.LevelCompletCount);
		Assert.Equal(1, Count("Ad: LevelComplete ad, level 3"));

		// A score of 499 on level 1 pays 500, so cash goes 1250 + 500 = 1750, and the unlock stays
		// at 4 rather than dropping.
		PlayerPrefs.SetInt("LevelScore", 499);
		Win("Level1");
		Assert.Equal(1750, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Assert.Equal(4, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));

		Load("LevelSelection");
		LevelSelection picker = UnityEngine.Object.FindObjectOfType<LevelSelection>();
		// Three taps from level 1 reach level 4, which is unlocked; the fourth reaches level 5,
		// which is locked.
		for (int i = 0; i < 3; i++)
			Program.Tap("NextButton");
		Assert.False(picker.LevelLock.enabled);
		Program.Tap("NextButton");
		Assert.True(picker.LevelLock.enabled);
	}

	[Fact]
	public void QuitPopUp_PausesTheGame_NoResumes_YesFailsTheLevelWithOneAd()
	{
		Launch();
		GameManager game = Play("Level1");
		// The popup pauses time at scale 0; No restores scale 1 and the HUD.
		game.QuitLevelPopUp();
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.mg_quitLevelPop.activeSelf);
		game.NoQuitLevel();
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.mg_quitLevelPop.activeSelf);
		Assert.True(game.gameHUD.activeSelf);

		game.QuitLevelPopUp();
		game.YesQuitLevel();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Controller.myScript._levelFail.activeSelf);
		// After failing, meeting the target and waiting 3 seconds still leaves the level not
		// completed.
		game.LevelHasFailed();
		GameManager.TargetsFinished = game.LevelTarget;
		Engine.Run(3);
		Assert.False(GameManager.LevelCompleted);
		Assert.Equal(1, Count("Ad: LevelFail ad, level 1"));
	}

	[Fact]
	public void LevelClock_RunningOutOffersRevive_TheTimeVideoRestartsIt_RefusingFailsTheLevel()
	{
		Launch();
		GameManager game = Play("Level1");
		TimeManager clock = TimeManager.instance;
		// Running the full level time stops the clock and shows the revive popup; its ad is logged
		// two seconds later.
		Engine.Run(clock.levelTime);
		Assert.True(clock.timerfalse);
		Assert.True(PopUpScript.myScript.gameObject.activeSelf);
		Engine.Run(2);
		Assert.Equal(1, Count("Ad: Revive ad, level 1"));

		// The time video restarts the full clock: one second short of levelTime keeps the popup
		// hidden, and two more seconds bring it back.
		MyAdsManager.myScript.VideoSucces_ResumeGame_Time();
		Assert.False(clock.timerfalse);
		Assert.False(PopUpScript.myScript.gameObject.activeSelf);
		Engine.Run(clock.levelTime - 1);
		Assert.False(PopUpScript.myScript.gameObject.activeSelf);
		Engine.Run(2);
		Assert.True(PopUpScript.myScript.gameObject.activeSelf);

		// Refusing the video fails the level, shows the fail screen and hides the popup.
		game.Call_LFRjectedVideo();
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Controller.myScript._levelFail.activeSelf);
		Assert.False(PopUpScript.myScript.gameObject.activeSelf);
	}

	[Fact]
	public void HealthVideo_GivesHealth25_ResizesTheBar_AndClosesThePopUp()
	{
		Launch();
		Play("Level1");
		PopUpScript.myScript.gameObject.SetActive(true);
		// The health video sets health to 25 and resizes the bar to 53 by 46, checked to three
		// decimal places.
		MyAdsManager.myScript.VideoSucces_ResumeGame_Health();
		Assert.Equal(25, Controller.Health);
		Assert.Equal(53, Controller.myScript.HealthBar.pixelInset.height, 3);
		Assert.Equal(46, Controller.myScript.HealthBar.pixelInset.width, 3);
		Assert.False(PopUpScript.myScript.gameObject.activeSelf);
	}

	[Fact]
	public void LevelRatePopUp_RateNowRecordsTheRating_RateNoSetsNoRate_RateLaterOnlyCloses()
	{
		Launch();
		GameManager game = Play("Level1");
		Assert.False(game.mg_rateUs.activeSelf);
		// The no-rate flag is cleared so the popup can open; RateLater keeps it false, RateNo sets
		// it, and only RateNow sets GetRate and opens the store page.
		StaticVariables.sv_noRate = false;
		game.RatePopUp();
		Assert.True(game.mg_rateUs.activeSelf);
		game.RateLater();
		Assert.False(game.mg_rateUs.activeSelf);
		Assert.False(StaticVariables.sv_noRate);
		Assert.False(MyAdsManager.GetRate);

		game.RatePopUp();
		game.RateNo();
		Assert.False(game.mg_rateUs.activeSelf);
		Assert.True(StaticVariables.sv_noRate);
		Assert.False(MyAdsManager.GetRate);

		game.RatePopUp();
		game.RateNow();
		Assert.False(game.mg_rateUs.activeSelf);
		Assert.True(MyAdsManager.GetRate);
		Assert.Equal(1, Count("OpenURL: market://details?id=com.example.sharkgame"));
	}

	[Fact]
	public void IntroScene_SelectsShark1_ParsesNoLevel_AndShowsTheWinTextAfterTheWin()
	{
		Launch();
		// Cleared first so the intro scene is seen to select shark 1 itself; the intro has no
		// level number, so CurrentLevel stays 0 and no Level key is written.
		StaticVariables._sharkSelected = 0;
		GameManager game = Play("IntroScene");
		Assert.Equal(1, StaticVariables._sharkSelected);
		Assert.Equal(0, game.CurrentLevel);
		Assert.False(PlayerPrefs.HasKey("Level"));
		Assert.False(game.mg_winTxt.activeSelf);
		GameManager.TargetsFinished = game.LevelTarget;
		Engine.Run(3);
		Assert.True(game.mg_winTxt.activeSelf);
	}

	[Fact]
	public void LevelCompleteScreen_ShowsScoreBonusAndTotal_NextReplayAndHomeGoTheirWay()
	{
		Launch();
		// Level 4 with a score of 100; the bonus is read from the text after the colon and is 160
		// or 200.
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetInt("LevelScore", 100);
		Load("LevelComplete");
		LevelComplete screen = UnityEngine.Object.FindObjectOfType<LevelComplete>();
		int bonus = int.Parse(screen.BonusScore.text.Split(':')[1]);
		Assert.Contains(bonus, new[] { 160, 200 });
		Assert.Equal("Level Score  : 100", screen.ScoreText.text);
		Assert.Equal("Total Score   : " + (100 + bonus), screen.TotalScore.text);
		// Next goes through Loading to Level5 and saves 5 as the level, so Replay afterwards also
		// loads Level5.
		Program.Tap("NextButton");
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));

		Assert.Equal("Level5", Press("LevelComplete", "Replay"));
		Assert.Equal("SharkMenu", Press("LevelComplete", "Home"));
	}

	[Fact]
	public void LevelFailScreen_RetryReloadsTheFailedLevelWithItsTarget_HomeGoesToTheMenu()
	{
		Launch();
		GameManager game = Play("Level7");
		game.LevelHasFailed();
		int target = game.LevelTarget;
		// Retry reloads the failed level with the target it already had, without rolling a new
		// one.
		Assert.Equal("Level7", Press("LevelFail", "RetryButton"));
		Engine.Run(Scenes.Settle);
		Assert.Equal(target, GameManager._gameManagerScript.LevelTarget);
		// The next start is fresh: it rolls, and a roll raises the ceiling.
		StaticVariables._limitInc = 10;
		// A fresh start of the same level rolls again, raising the ceiling from 10 to 11.
		Play("Level7");
		Assert.Equal(11, StaticVariables._limitInc);
		Assert.Equal("SharkMenu", Press("LevelFail", "Home"));
	}

	[Fact]
	public void PurchaseResults_UnlockWhatTheyBuy_AndHideTheOffersAlreadyOwned()
	{
		Launch();
		MyAdsManager ads = MyAdsManager.myScript;
		Store_Integer store = Store_Integer.myScripts;
		MenuManager menu = MenuManager._menuMgr;
		// Result 3 writes no purchase and leaves all three offers showing.
		ads.InAppSucces(3);
		Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));
		Assert.All(new[] { store.Btn_NoAds, store.Btn_AllSharks.gameObject, store.Btn_AllLevels }, offer => Assert.True(offer.activeSelf));

		// Result 0 stores the no-ads value, and MenuUI then hides both the store offer and the
		// menu's ads-free button.
		ads.InAppSucces(0);
		Assert.Equal("success", PlayerPrefs.GetString("NoAdsRequired"));
		menu.MenuUI();
		Assert.False(store.Btn_NoAds.activeSelf);
		Assert.False(menu.adsfree.activeSelf);

		// Level 15 still locked: the all-levels offer stays.
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 14);
		// Result 1 marks every shark bought, hides the all-sharks offer, and the shark selection
		// page hides its check object.
		ads.InAppSucces(1);
		Assert.All(SharkGameEnum._sharkBought, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
		Assert.False(store.Btn_AllSharks.gameObject.activeSelf);
		Assert.True(store.Btn_AllLevels.activeSelf);
		menu.SharkSelection();
		Assert.False(menu.mscript_checkSharks.gameObject.activeSelf);

		// Result 2 hides the all-levels offer; 14 taps from level 1 reach level 15, now unlocked.
		ads.InAppSucces(2);
		Assert.False(store.Btn_AllLevels.activeSelf);
		Load("LevelSelection");
		for (int i = 0; i < 14; i++)
			Program.Tap("NextButton");
		Assert.False(UnityEngine.Object.FindObjectOfType<LevelSelection>().LevelLock.enabled);

		// Cash was still 0, so a 2000-coin pack leaves exactly 2000.
		ads.InAppPacks_Succes(2000);
		Assert.Equal(2000, ads.Get_Coins());
	}

	[Fact]
	public void Coins_AddAndGetKeepTheCash_WatchAndEarnGives500WithItsToast()
	{
		Launch();
		MyAdsManager ads = MyAdsManager.myScript;
		// 300 added plus 500 from the video gives 800, shown on the menu label after a frame.
		ads.Add_Coins(300);
		Assert.Equal(300, ads.Get_Coins());
		ads.VideoSucces_WatchandEarn();
		Engine.Frame();
		Assert.Equal(800, ads.Get_Coins());
		Assert.Equal("800", MenuManager._menuMgr._cashText.text);
		Assert.Equal(1, Count("Toast: Congratulations you got 500 Coins.."));
	}

	[Fact]
	public void AfterACompletion_RateAndShareLevelsOfferTheirDialogs_OthersNothing()
	{
		Launch();
		MyAdsManager ads = MyAdsManager.myScript;
		// The next completion is the third, a rate level; with nothing bought, the unlock
		// dialog may come instead.
		MyGamePrefs.LevelCompletCount = 2;
		Win("Level1");
		Assert.Equal(1, Count("Ad: unlock dialog") + Count("Ad: rate dialog"));
		Assert.Equal(0, Count("Ad: share dialog"));

		// Owning shark 2 stops the unlock dialog from taking the rate dialog's place, so the rate
		// and share checks each log one dialog.
		PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
		int rated = Count("Ad: rate dialog");
		ads.CheckRate(6, 1);
		ads.CheckShare(5, 1);
		Engine.Run(1.5f);
		Assert.Equal(rated + 1, Count("Ad: rate dialog"));
		Assert.Equal(1, Count("Ad: share dialog"));

		// The leading space makes this count every kind of dialog at once; the later checks must
		// add none, whether for other levels or once rated and shared.
		int dialogs = Count(" dialog");
		ads.CheckRate(4, 0);
		ads.CheckShare(4, 0);
		AdsManager.Instance.IsRated = true;
		AdsManager.Instance.IsShared = true;
		ads.CheckRate(6, 0);
		ads.CheckShare(5, 0);
		Engine.Run(0.5f);
		Assert.Equal(dialogs, Count(" dialog"));
	}

	[Fact]
	public void UnderwaterLifeVideo_GivesALifeBack_AndClosesThePopUp()
	{
		Launch();
		Play("Level1");
		GameManagerUW underwater = GameManagerUW._gameMgrUW;
		PopUpScript.myScript.gameObject.SetActive(true);
		// The life video gives one underwater life back and closes the popup.
		MyAdsManager.myScript.VideoSucces_ResumeGame_Life();
		Assert.Equal(1, underwater.Lives);
		Assert.False(PopUpScript.myScript.gameObject.activeSelf);
	}
}
