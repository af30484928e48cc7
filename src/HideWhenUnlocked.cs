using UnityEngine;

/// <summary>
/// An offer that hides once sharks 2 to 5 are all owned.
/// </summary>
public class HideWhenUnlocked : MonoBehaviour
{
	public void UnlockCheck()
	{
		for (int i = 0; i < SharkGameEnum._sharkBought.Length; i++)
		{
			if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[i]) != 1)
				return;
		}
		gameObject.SetActive(false);
	}
}
