using UnityEngine;

/// <summary>
/// The store page: checkLocks hides each offer that is already owned.
/// </summary>
public class Store_Integer : MonoBehaviour
{
	public static Store_Integer myScripts;
	public GameObject Btn_NoAds, Btn_AllLevels;
	public HideWhenUnlocked Btn_AllSharks;

	void Awake()
	{
		myScripts = this;
	}

	public void checkLocks()
	{
		if (PlayerPrefs.GetString("NoAdsRequired") == "success")
			Btn_NoAds.SetActive(false);
		Btn_AllSharks.UnlockCheck();
		if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 15)
			Btn_AllLevels.SetActive(false);
	}
}
