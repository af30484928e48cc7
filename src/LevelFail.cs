/*
 * Shows the level-failed screen: it scales five textures to the screen and tweens them into place.
 * A press on Retry sets _retryMission so GameManager.Start reuses the stored kill target, then
 * reloads the scene named from the saved "Level" pref. Home returns to the shark menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail : MonoBehaviour
{
	public GUITexture Title,Board,RetryButton,Mgames,Home;

	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void Start () 
	{
		GuiTextureSizer(Board, 844, 433);
		GuiTextureSizer(Title, 491, 95);
		// Uses the same 1280x800 reference scaling, so on a 2560x1600 screen the button becomes
		// 252 by 249 pixels.
		GuiTextureSizer(RetryButton, 126, 124.5f);
		GuiTextureSizer(Mgames, 84, 83);
		GuiTextureSizer(Home, 84, 83);
		
		iTween.MoveTo(Board.gameObject, iTween.Hash("x", 0.2f,"y", 0.2f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.32f,"y", 0.8f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Mgames.gameObject, iTween.Hash("x", 0.75f,"y", 0.32f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.25f,"y", 0.32f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(RetryButton.gameObject, iTween.Hash("x", 0.48f,"y", 0.35f, "time", 0.1, "delay", 0.4, "easetype", "spring"));


		Invoke("LevelFailAd",0.35f);
	}

	void LevelFailAd()
	{
		print(" add in Level Fail");
	}



	// Update is called once per frame
	void Update () 
	{
		InputActions();
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(RetryButton.GetScreenRect().Contains(Input.mousePosition))
			{
				// Must be set before the load, because the level's Start reads it to choose
				// between reuse and a new target.
				StaticVariables._retryMission = true;
				Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level").ToString());
			}
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("SharkMenu");
			}
			if(Mgames.GetScreenRect().Contains(Input.mousePosition))
			{	
			
			}
		}
	}
	
		
	void GuiTextureSizer (GUITexture guitextureName,float textureWidth,float textureHeight)
	{guitextureName.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
