/// <summary>
/// PlayerPrefs keys. _sharkBought[n - 2] is the ownership flag of shark n, for sharks 2 to 5.
/// </summary>
public class SharkGameEnum
{
	public const string _islandUnlocked = "LevelsUnlocked";
	public const string _ratedGame = "RatedAlready";
	public const string _inGameCash = "InGameCash";
	public const string _noOfOpen = "NoOfOpen";
	public static readonly string[] _sharkBought = { "Shark2Bought", "Shark3Bought", "Shark4Bought", "Shark5Bought" };
}
