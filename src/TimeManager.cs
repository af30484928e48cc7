using UnityEngine;

/// <summary>
/// The level clock. It counts levelTime seconds of game time down while the level is neither won
/// nor failed; at 0 it stops and offers the revive pop-up.
/// </summary>
public class TimeManager : MonoBehaviour
{
	public static TimeManager instance;
	public static bool LevelFailed;
	public float levelTime;
	public bool timerfalse;
	private float timeLeft;

	void Awake()
	{
		instance = this;
		// A retried level starts unfailed, so it can be won.
		LevelFailed = false;
	}

	void Start()
	{
		timeLeft = levelTime;
	}

	void Update()
	{
		if(timerfalse || LevelFailed || GameManager.LevelCompleted)
			return;
		timeLeft -= Time.deltaTime;
		if(timeLeft <= 0)
		{
			timerfalse = true;
			PopUpScript.myScript.gameObject.SetActive(true);
			if(MyAdsManager.myScript != null)
			{
				MyAdsManager.myScript.RevivePopupAd(StaticVariables._levelSelected);
			}
		}
	}

	public void VideoSuccesForTime()
	{
		timeLeft = levelTime;
		timerfalse = false;
		PopUpScript.myScript.PopUp_Out();
	}

	public void CallLevelFail()
	{
		Controller.myScript._levelFail.SetActive(true);
	}
}
