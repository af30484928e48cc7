using UnityEngine;

/// <summary>
/// The revive pop-up. It registers itself and then hides until the level clock runs out.
/// </summary>
public class PopUpScript : MonoBehaviour
{
	public static PopUpScript myScript;

	void Awake()
	{
		myScript = this;
		PopUp_Out();
	}

	public void PopUp_Out()
	{
		gameObject.SetActive(false);
	}
}
