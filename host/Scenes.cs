// The host's scene layouts: what the Unity scenes hold, built in code from blank placeholder
// objects (no art), each wired into the scripts' fields as the scene's inspector links would.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Game time the host runs after each action, so that scene loads and their Start have run.
	/// </summary>
	public const float Settle = 1.5f;

	/// <summary>
	/// Registers the layouts, creates the services kept across scenes and opens the menu.
	/// </summary>
	public static void Boot(string prefsPath)
	{
		Engine.Reset(prefsPath);
		Engine.Scenes["SharkMenu"] = Menu;
		Engine.Scenes["SharkSelection"] = Menu;
		Engine.Scenes["LevelSelection"] = () => Place(Wired<LevelSelection>("LevelSelection"));
		Engine.Scenes["Loading"] = () => Wired<Loading>("Loading");
		Engine.Scenes["IntroScene"] = Level;
		for (int i = 1; i <= 15; i++)
			Engine.Scenes["Level" + i] = Level;
		Engine.Scenes["LevelComplete"] = () => Wired<LevelComplete>("LevelComplete");
		Engine.Scenes["LevelFail"] = () => Wired<LevelFail>("LevelFail");

		GameObject services = new GameObject("Services");
		services.AddComponent<MyAdsManager>();
		AdsManager ads = services.AddComponent<AdsManager>();
		ads.levelCompleteAdDelay = 1;
		ads.levelFailAdDelay = 1;
		ads.nextSceneLoadingDelay = 1;
		ads.rateLevels.AddRange(new[] { 3, 6, 9 });
		ads.shareLevels.AddRange(new[] { 2, 5, 8 });
		ads.productIds = new[] { Product("noads"), Product("allsharks"), Product("allsharkslevels") };
		ads.menuAdMarketUrl = "market://details?id=com.example.advertised";
		services.AddComponent<PlayGameServicesHandler>();
		UnityEngine.Object.DontDestroyOnLoad(services);

		Application.LoadLevel("SharkMenu");
		Engine.Run(Settle);
	}

	static AdsManager.Product Product(string name)
	{
		return new AdsManager.Product { id = "com.example.sharkgame." + name };
	}

	static void Menu()
	{
		MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		menu._skarkPlayer = new GameObject[5];
		menu._sharkVisible = new GameObject[5];
		menu._sharkTeeth = new GameObject[5];
		menu.InAppTexts = new GUIText[3];
		Wire(menu);
		menu._bubblePanel.AddComponent<Renderer>();
		foreach (GameObject shark in menu._sharkVisible)
			shark.AddComponent<Renderer>();
		// MenuUI and SharkSelection each move in their own page.
		foreach (UIparent page in new[] { menu._menuPage, menu._playGame, menu._settingsPage, menu._storePage, menu._sharkDisplay,
			menu._sharkSelection, menu._shark1, menu._shark2, menu._shark3, menu._shark4, menu._shark5 })
			page.gameObject.SetActive(false);
		menu.mg_showSharkBuy.SetActive(false);
		menu.mg_showRateMe.SetActive(false);
		Wired<Store_Integer>("Store");
		Wired<MenuAdHandler>("MenuAd").gameObject.AddComponent<GUITexture>();
	}

	/// <summary>
	/// The picker's buttons stand apart, so that a tap at one's middle hits only that one.
	/// </summary>
	static void Place(LevelSelection picker)
	{
		picker.PrevButton.transform.position = new Vector3(0.02f, 0.5f, 0);
		picker.NextButton.transform.position = new Vector3(0.93f, 0.5f, 0);
		picker.HiddenSelector.transform.position = new Vector3(0.2f, 0.2f, 0);
		picker.Back.transform.position = new Vector3(0.02f, 0.02f, 0);
		picker.Continue.transform.position = new Vector3(0.35f, 0.02f, 0);
		picker.Title.transform.position = new Vector3(0.3f, 0.87f, 0);
	}

	/// <summary>
	/// IntroScene and Level1 to Level15.
	/// </summary>
	static void Level()
	{
		GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
		game.mg_rateUs = Tagged("RatePop");
		game.mg_rateUs.AddComponent<GUITexture>();
		game._peopleScream = Tagged("PeopleScream").AddComponent<AudioSource>();
		game._levelFailMusic = Tagged("LevelFailMusic").AddComponent<AudioSource>();
		game._winMusic = Tagged("WinMusic").AddComponent<AudioSource>();
		game.gameHUD = (GameObject)Make(typeof(GameObject), "HealthBarObjs", true);
		Wire(game);
		game._LevelWinPage.gameObject.SetActive(false);
		game._GameWinPage.gameObject.SetActive(false);
		game.Btn_Video.AddComponent<Animator>();
		Wired<Controller>("Shark")._levelFail.SetActive(false);
		new GameObject("TimeManager").AddComponent<TimeManager>().levelTime = 120;
		new GameObject("GameManagerUW").AddComponent<GameManagerUW>();
		Wired<PopUpScript>("RevivePopUp").gameObject.AddComponent<GUITexture>();
	}

	static GameObject Tagged(string tag)
	{
		GameObject go = new GameObject(tag);
		go.tag = tag;
		return go;
	}

	static T Wired<T>(string name) where T : Component
	{
		T script = new GameObject(name).AddComponent<T>();
		Wire(script);
		return script;
	}

	/// <summary>
	/// Fills each empty public field, and each empty slot of a public array, with a new object
	/// named after it.
	/// </summary>
	static void Wire(Component script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			Array slots = field.GetValue(script) as Array;
			if (slots != null)
			{
				for (int i = 0; i < slots.Length; i++)
				{
					if (slots.GetValue(i) == null)
						slots.SetValue(Make(type.GetElementType(), field.Name + (i + 1), false), i);
				}
			}
			else if (field.GetValue(script) == null && (type == typeof(GameObject) || type.IsSubclassOf(typeof(Component))))
				field.SetValue(script, Make(type, field.Name, true));
		}
	}

	/// <summary>
	/// With art, objects, pages and offers get a blank texture as their placeholder art.
	/// </summary>
	static object Make(Type type, string name, bool art)
	{
		GameObject go = new GameObject(name);
		if (art && (type == typeof(GameObject) || type.IsSubclassOf(typeof(MonoBehaviour))))
			go.AddComponent<GUITexture>();
		if (type == typeof(GameObject))
			return go;
		return type == typeof(Transform) ? go.transform : go.AddComponent(type);
	}
}
