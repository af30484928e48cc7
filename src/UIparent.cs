using UnityEngine;

/// <summary>
/// A page of the menu or of a level: MoveInGUI shows it, MoveOutGUI hides it.
/// </summary>
public class UIparent : MonoBehaviour
{
	public void MoveInGUI()
	{
		gameObject.SetActive(true);
	}

	public void MoveOutGUI()
	{
		gameObject.SetActive(false);
	}
}
