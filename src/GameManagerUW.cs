using UnityEngine;

/// <summary>
/// Manager of the underwater mode, where the shark has lives.
/// </summary>
public class GameManagerUW : MonoBehaviour
{
	public static GameManagerUW _gameMgrUW;
	public int Lives;

	void OnEnable()
	{
		if(_gameMgrUW==null)
			_gameMgrUW = this;
	}

	void OnDisable()
	{
		if(_gameMgrUW!=null)
			_gameMgrUW = null;
	}

	public void VideoSuccesGiveLife()
	{
		Lives++;
		PopUpScript.myScript.PopUp_Out();
	}
}
