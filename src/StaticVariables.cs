/// <summary>
/// Game state shared across scenes for one app run.
/// </summary>
public class StaticVariables
{
	public static int _sharkSelected, _currentLevel, _nextLevel, _levelSelected;
	public static int _presentKillTask;
	// Level 1 entered from the menu (floor 1) rolls 1 or 2 kills.
	public static int _limitInc = 3;
	public static bool _retryMission;
	public static int _lvl1played, _lvl2played, _lvl3played, _lvl4played, _lvl5played;
	public static bool sv_allLevelsUnlocked, sv_allSharksUnlocked, sv_noRate, sv_gameStarted;
	public static int sv_showShark;
	public static string _goToMenu;
}
