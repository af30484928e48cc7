/*
 * Keeps LevelCompletCount in PlayerPrefs; UnlockedLevels is SharkGameEnum._islandUnlocked's key.
 */
using UnityEngine;

public class MyGamePrefs
{
	public const string UnlockedLevels = "LevelsUnlocked";

	public static int LevelCompletCount
	{
		get { return PlayerPrefs.GetInt("LevelCompletCount"); }
		set { PlayerPrefs.SetInt("LevelCompletCount", value); }
	}
}
