using UnityEngine;

/// <summary>
/// The player's shark: its health, health bar and the level's fail board.
/// </summary>
public class Controller : MonoBehaviour
{
	public static Controller myScript;
	public static bool sb_taskSeen;
	public static int Health;
	public GameObject _levelFail;
	public GUITexture HealthBar;

	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	void Awake()
	{
		myScript = this;
	}

	public void GuiTextureSizer (GUITexture guitextureName,float textureWidth,float textureHeight)
	{guitextureName.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
