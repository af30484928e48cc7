/*
 * Lets the player browse 15 levels. Each frame this object eases toward the marker for
 * CurrentIndex, the arrows hide at either end, and the lock icon and Continue alpha show whether
 * the index is within the saved LevelsUnlocked count. A press on the hidden selector for an
 * unlocked level saves it and loads it through the Loading scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class LevelSelection : MonoBehaviour 
{
	public GUITexture NextButton, PrevButton, Continue,HiddenSelector,Title,Back;
	private int CurrentIndex;
	public Transform CamPos;

	private Color FadeColor;
	public GUITexture LevelLock;
	
	/// <summary>
	/// One marker per level, indexed from zero, so level n uses L[n - 1].
	/// </summary>
	public Transform[] L = new Transform[15]; 

	
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	
	void Start () 
	{
		GuiTextureSizer(PrevButton, 57, 50);
		GuiTextureSizer(NextButton, 57, 50);
		GuiTextureSizer(Continue, 381, 82);
		GuiTextureSizer(LevelLock,112, 135.8f);
		GuiTextureSizer(HiddenSelector,800,512);
		GuiTextureSizer(Back,83,84);
		GuiTextureSizer(Title, 491, 95);
		
		// GetInt returns 0 for a missing key, so a first run unlocks level 1.
		if(PlayerPrefs.GetInt("LevelsUnlocked")<=0)
		{
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}

		
		FadeColor = Continue.color;




		Invoke("LevelComAd",0.45f);
	}

	void LevelComAd()
	{
		print(" add in Level complete");
	}

	// Update is called once per frame
	void Update () 
	{
		InputActions();
		
		// Input runs first, so a Next press at 15 gives 16, which is clamped back to 15 here.
		if(CurrentIndex>15)
		{
			CurrentIndex=15;
		}
		if(CurrentIndex<=0)
		{
			CurrentIndex=1;
		}
		
		//disabling GuiTexture arrows
		if(CurrentIndex==15)
		{NextButton.enabled=false;}
		else
		{NextButton.enabled=true;}
		if(CurrentIndex==1)
		{PrevButton.enabled=false;}
		else
		{PrevButton.enabled=true;}
		
		if(CurrentIndex<=PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			LevelLock.enabled=false;
			FadeColor.a=0.5f;
			Continue.color=FadeColor;
		}
		else
		{
			LevelLock.enabled=true;
			FadeColor.a=0.2f;
			Continue.color=FadeColor;
		}
		
		// With a factor of 5 × deltaTime, each frame at 60 fps covers about 8% of the remaining
		// distance, giving an eased approach.
		transform.position = Vector3.Lerp(transform.position, L[CurrentIndex-1].position,5*Time.deltaTime);
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex++;
			}
			if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex--;
			}
			// Locked levels ignore the press. An unlocked one saves its index as "Level" for the
			// level scene and the retry path.
			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition)&&CurrentIndex<=PlayerPrefs.GetInt("LevelsUnlocked"))
			{	
				PlayerPrefs.SetInt("Level",CurrentIndex);
				Loading.LevelToGo="level"+ CurrentIndex.ToString();
				Loading.intoGame=true;
				Application.LoadLevel("Loading");
				
			}
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				StaticVariables._goToMenu = "SharkSelection";
				Application.LoadLevel("SharkSelection");
			}
		}
	}
	
	void MoveCamera()
	{
	}

	void GuiTextureSizer (GUITexture guitextureName,float textureWidth,float textureHeight)
	{guitextureName.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
