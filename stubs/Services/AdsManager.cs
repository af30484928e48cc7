// Stand-in for the ad service's AdsManager (the ad SDK is not in these sources): it prints what
// the service would show and holds the settings the game reads. It grants no purchase.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail, Revive }

public class AdsManager : MonoBehaviour
{
	public class Product
	{
		public string id;
	}

	public static AdsManager Instance;
	public float levelCompleteAdDelay, levelFailAdDelay, nextSceneLoadingDelay;
	public List<int> rateLevels = new List<int>(), shareLevels = new List<int>();
	public Product[] productIds = new Product[0];
	public string menuAdMarketUrl;
	public bool IsRated, IsShared;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The menu ad shows in the scene's MenuAdHandler, with a blank texture for its art.
	/// </summary>
	public void SetStatus(ReachedPage page, int level)
	{
		print("Ad: " + page + " ad, level " + level);
		if (page == ReachedPage.Menu && MenuAdHandler.Instance != null)
			MenuAdHandler.Instance.Enable(new Texture2D(1, 1));
	}

	public void SetStatusWithDelay(ReachedPage page, float delay, int level)
	{
		StartCoroutine(ShowAfter(page, delay, level));
	}

	IEnumerator ShowAfter(ReachedPage page, float delay, int level)
	{
		yield return new WaitForSeconds(delay);
		SetStatus(page, level);
	}

	public IEnumerator LoadNextLevel(float delay)
	{
		yield return new WaitForSeconds(delay);
		print("Ad: menu ad closed, the game goes on");
	}

	public void PurchasedNoAds()
	{
		PlayerPrefs.SetString("NoAdsRequired", "success");
	}

	public void ShowUnlockDialog()
	{
		print("Ad: unlock dialog");
	}
	public void ShowRateDialog()
	{
		print("Ad: rate dialog");
	}
	public void ShowShareDialog()
	{
		print("Ad: share dialog");
	}
	public void ShowShareDialog(int level)
	{
		print("Ad: share dialog, level " + level);
	}
	public void ShowToast(string text)
	{
		print("Toast: " + text);
	}
	public void ShowMoreGames()
	{
		print("Ad: more games");
	}
	public void ShowPromoPopup()
	{
		print("Ad: promo");
	}
}
