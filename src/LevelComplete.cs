/*
 * Shows a level-complete screen. Start reads the saved "Level" pref and adds the level score plus
 * a bonus to TotalScore using GameManager's bonus formula. It then writes the three score lines,
 * scales the textures and tweens them into place. Update checks each mouse press against the
 * button rectangles to go on, replay, or go home.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour 
{
	/// <summary>
	/// NextLevel starts at CurrentLevel + 1. Replay and Home step it back before loading.
	/// </summary>
	private int CurrentLevel, NextLevel; 
	public GUITexture NextButton,Title,Board,MGames,Share,LBoard,Achieve,Home,Replay;
	public GUIText ScoreText,TotalScore,BonusScore;
	private int Bonus;
	 
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale=1;
		CurrentLevel = PlayerPrefs.GetInt("Level");
		NextLevel = CurrentLevel + 1;
		
		// Random.Range(4,6) yields 4 or 5, so level 2 gives a bonus of 80 or 100.
		Bonus=CurrentLevel*10*UnityEngine.Random.Range(4,6);
		
		PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus));
		
		ScoreText.text= "Level Score  : "+  PlayerPrefs.GetInt("LevelScore").ToString();
		TotalScore.text= "Total Score   : "+ PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore.text="Bonus           : "+ Bonus.ToString();
		
		// The font follows screen width, so at 1280 pixels wide it is 54 after rounding.
		ScoreText.fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		
		BonusScore.fontSize = Mathf.RoundToInt(Screen.width*0.042f);
		
		TotalScore.fontSize = Mathf.RoundToInt(Screen.width*0.042f);

		GuiTextureSizer(Board, 844, 433);
		GuiTextureSizer(Title, 676, 97);
		GuiTextureSizer(NextButton, 126, 124.5f);
		GuiTextureSizer(LBoard, 84, 83);
		GuiTextureSizer(Achieve, 84, 83);
		GuiTextureSizer(MGames, 84, 83);
		GuiTextureSizer(Share, 84, 83);
		GuiTextureSizer(Home, 84, 83);
		GuiTextureSizer(Replay, 84, 83);
		
		// Targets are viewport fractions. The board starts first, most items follow at 0.2
		// seconds, and the next button arrives last at 0.4.
		iTween.MoveTo(Board.gameObject, iTween.Hash("x", 0.2f,"y", 0.2f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.25f,"y", 0.8f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.205f,"y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(MGames.gameObject, iTween.Hash("x", 0.79f,"y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(Replay.gameObject, iTween.Hash("x", 0.35f,"y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(NextButton.gameObject, iTween.Hash("x", 0.48f,"y", 0.2f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
		
		iTween.MoveTo(Share.gameObject, iTween.Hash("x", 0.65f,"y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(ScoreText.gameObject, iTween.Hash("x", 0.3f,"y", 0.65f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(TotalScore.gameObject, iTween.Hash("x", 0.3f,"y", 0.43f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(BonusScore.gameObject, iTween.Hash("x", 0.3f,"y", 0.54f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(LBoard.gameObject, iTween.Hash("x", 0.05f,"y", 0.82f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
		iTween.MoveTo(Achieve.gameObject, iTween.Hash("x", 0.89f,"y", 0.82f, "time", 0.1, "delay", 0.2, "easetype", "spring"));

		Invoke("LevelComAd",0.8f);
		Invoke("acchivement",1f);

	}

	void LevelComAd()
	{
		print(" add in Level complete");
	}


	void acchivement()
	{
	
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
			// The button checks are not exclusive, so a press inside overlapping rectangles runs
			// each matching branch.
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				Loading.intoGame=true;
				// Saving the next level lets a later retry from LevelFail reload it.
				PlayerPrefs.SetInt("Level",NextLevel);
				Loading.LevelToGo="Level"+NextLevel.ToString();
				Application.LoadLevel("Loading");
			}
			if(Replay.GetScreenRect().Contains(Input.mousePosition))
			{
				// Steps back to the finished level and loads its scene directly, skipping the
				// Loading scene.
				NextLevel=NextLevel-1;
				Application.LoadLevel("Level"+NextLevel.ToString());
			}
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				NextLevel=NextLevel-1;
				Application.LoadLevel("SharkMenu");
			}
			if(LBoard.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("At Leadboard");
			}
			if(Achieve.GetScreenRect().Contains(Input.mousePosition))
			{
				
			}
		}
	}
	
	void GuiTextureSizer (GUITexture guitextureName,float textureWidth,float textureHeight)
	{guitextureName.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
