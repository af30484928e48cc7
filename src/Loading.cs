using UnityEngine;

/// <summary>
/// Loading screen: goes on to LevelToGo when a level was picked, else back to the menu.
/// </summary>
public class Loading : MonoBehaviour
{
	public static bool intoGame;
	public static string LevelToGo;

	void Start ()
	{
		if(intoGame)
		{
			intoGame=false;
			Application.LoadLevel(LevelToGo);
		}
		else
		{
			Application.LoadLevel("SharkMenu");
		}
	}
}
