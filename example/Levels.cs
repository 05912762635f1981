using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part of the scenes: level 0, the game, and level 1, the advert test panel. Each
/// builder creates the objects and wires the fields as the editor would.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Level 0 is the game and level 1 the advert panel; Application.LoadLevel uses these numbers.
	/// </summary>
	public static void Register()
	{
		Host.RegisterLevel(0, BuildGame);
		Host.RegisterLevel(1, BuildAdvertPanel);
	}

	private static void BuildAdvertPanel()
	{
		new GameObject("AdunionEntry").AddComponent<AdunionEntry>();
	}

	/// <summary>
	/// local is relative to the parent, or the world position when there is none.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, Vector3 local)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	private static GameObject Make(string name, GameObject parent)
	{
		return Make(name, parent, new Vector3(0f, 0f, 0f));
	}

	private static Collider Box(GameObject go, string tag, Vector3 size, Vector3 center, bool trigger)
	{
		Collider box = go.AddComponent<Collider>();
		go.tag = tag;
		box.size = size;
		box.center = center;
		box.isTrigger = trigger;
		return box;
	}

	private static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// target and functionName tell the button's UIButtonMessage which method to call on which
	/// object; the name must match a method on that object.
	/// </summary>
	private static GameObject Button(string name, GameObject parent, GameObject target, string function)
	{
		GameObject button = Make(name, parent);
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return button;
	}

	private static GameObject SoundButton(string name, GameObject parent, GameObject target)
	{
		GameObject button = Button(name, parent, target, "SoundClickBtn");
		Make("Background", button).AddComponent<UISlicedSprite>();
		return button;
	}

	private static GameObject Bar(string name, GameObject parent)
	{
		GameObject bar = Make(name, parent);
		bar.AddComponent<UISlider>().sliderValue = 0f;
		return bar;
	}

	private static GameObject Coin(string name, GameObject parent, string tag, Vector3 local)
	{
		GameObject coin = Make(name, parent, local);
		Box(coin, tag, new Vector3(1.5f, 1.5f, 1.5f), new Vector3(0f, 0f, 0f), true);
		coin.AddComponent<CoinsScript>();
		return coin;
	}

	private static Animation Clips(GameObject go, string[] names, float[] lengths)
	{
		Animation animation = go.AddComponent<Animation>();
		// names and lengths pair by index, so lengths needs at least as many entries as names.
		for (int i = 0; i < names.Length; i++) animation.AddClip(new AnimationClip(names[i], lengths[i]));
		return animation;
	}

	private static void BuildGame()
	{
		GameObject gameManager = Make("GameManager", null);
		MainScript mainScript = gameManager.AddComponent<MainScript>();
		ScoreManager scoreManager = gameManager.AddComponent<ScoreManager>();
		PurchaseStoreScript store = gameManager.AddComponent<PurchaseStoreScript>();
		ObjectPoolingScript pool = gameManager.AddComponent<ObjectPoolingScript>();
		gameManager.AddComponent<SwipeScript>();

		// Pools, sized for the whole track; the two templates stand far below it.
		pool._coinPrefab = Coin("Coin", null, "Coins", new Vector3(0f, -1000f, 0f));
		pool._coinsToCreateInPool = 200;
		pool.tutorialPrefab = Make("Tutorial", null, new Vector3(0f, -1000f, 0f));
		Box(pool.tutorialPrefab, "Untagged", new Vector3(20f, 12f, 1f), new Vector3(0f, 0f, 0f), true);
		pool.tutorialPrefab.AddComponent<TutorialScript>();
		pool._obstaclePoolArr = new GameObject[80];
		for (int i = 0; i < pool._obstaclePoolArr.Length; i++) {
			GameObject obstacle = Make("Obstacle" + i, null);
			// Obstacles 0, 3 and 6 are bars tagged SlideOb spanning y 1 to 3 (centre 2, height 2);
			// the other 77 are logs spanning y 0 to 0.2.
			if (i == 0 || i == 3 || i == 6) {
				GameObject bar = Make("SlideBar", obstacle);
				Box(bar, "SlideOb", new Vector3(4f, 2f, 0.5f), new Vector3(0f, 2f, 0f), false);
				bar.AddComponent<SlidingObstacleTriggerScript>();
			} else {
				Box(Make("Log", obstacle), "Obstacles", new Vector3(4f, 0.2f, 0.2f), new Vector3(0f, 0.1f, 0f), false);
			}
			// Switched off with all its children, so Find and FindObjectsOfType skip the pooled
			// object until it is switched on.
			obstacle.SetActiveRecursively(false);
			pool._obstaclePoolArr[i] = obstacle;
		}
		string[] powers = new string[] { "Multiplier", "CoinDouble", "Magnet", "Sprinter", "Shield" };
		pool._powerUpsPoolArr = new GameObject[10];
		for (int i = 0; i < pool._powerUpsPoolArr.Length; i++) {
			// i % 5 gives each of the five kinds twice: 0 and 5 are Multiplier, 4 and 9 Shield.
			// The tag is the kind's name.
			GameObject power = Make(powers[i % 5] + "PowerUp", null);
			Box(power, powers[i % 5], new Vector3(2f, 2f, 2f), new Vector3(0f, 0f, 0f), true);
			power.active = false;
			pool._powerUpsPoolArr[i] = power;
		}
		pool._middleTree = Make("MiddleTree", null);
		Box(Make("Trunk", pool._middleTree), "Obstacles", new Vector3(4f, 6f, 2f), new Vector3(0f, 3f, 0f), false);
		pool._middleTree.SetActiveRecursively(false);
		pool.coinPatternArr = new GameObject[6];
		for (int i = 0; i < pool.coinPatternArr.Length; i++) {
			GameObject pattern = Make("CoinPattern" + i, null);
			// Five coins 4 apart, at z -8, -4, 0, 4 and 8 around the pattern, 1 above the ground.
			for (int k = 0; k < 5; k++) Coin("PatternCoin", pattern, "CoinPat", new Vector3(0f, 1f, 4f * k - 8f));
			pattern.SetActiveRecursively(false);
			pool.coinPatternArr[i] = pattern;
		}

		// The track: segments 60 apart, each a ground box under the lanes and a check point.
		for (int i = 0; i < 40; i++) {
			// 40 segments of 60 cover z 0 to 2400. The ground box spans y -1 to 0 and z 0 to 60 of
			// its segment (centre 30, depth 60); the check point sits at its middle.
			GameObject segment = Make("Segment" + i, null, new Vector3(0f, 0f, 60f * i));
			segment.AddComponent<Renderer>();
			Box(segment, "Untagged", new Vector3(20f, 1f, 60f), new Vector3(0f, -0.5f, 30f), false);
			segment.AddComponent<WaypointsScript>()._checkPoint = Make("CheckPoint", segment, new Vector3(0f, 0f, 30f));
		}

		// z 15 is a quarter into the first segment; the controller spans y 0 to 2 (centre 1,
		// height 2), standing on the ground top at 0.
		GameObject player = Make("Player", null, new Vector3(0f, 0f, 15f));
		player.tag = "Player";
		CharacterController controller = player.AddComponent<CharacterController>();
		controller.size = new Vector3(1f, 2f, 1f);
		controller.center = new Vector3(0f, 1f, 0f);
		PlayerControllerScript playerScript = player.AddComponent<PlayerControllerScript>();
		InvEquipment equipment = player.AddComponent<InvEquipment>();
		player.AddComponent<EquipItems>().itemIDs = new int[] { 0, 2 };
		string[] clipNames = new string[] { "run", "jump1", "jump2", "idle", "roll", "hit", "death1", "death2", "step_right", "step_left" };
		Animation body = Clips(Make("animation", player), clipNames, new float[] { 0.8f, 0.6f, 0.6f, 1f, 1f, 0.5f, 1.5f, 1.5f, 0.5f, 0.5f });
		// Filled in clipNames order, so an entry's index here is its place in that list.
		playerScript._animationClip = new AnimationClip[clipNames.Length];
		for (int i = 0; i < clipNames.Length; i++) playerScript._animationClip[i] = body[clipNames[i]].clip;
		GameObject bone = body.gameObject;
		// Each name becomes a child of the one before, so the chain reads as this path below the
		// animation object.
		foreach (string part in "group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag".Split('/')) bone = Make(part, bone);
		// Point sits 5 above and 8 behind the player, with the camera and AudioManager under it,
		// so a Find of Main Camera/AudioManager matches.
		GameObject audioManager = Make("AudioManager", Make("Main Camera", Make("Point", player, new Vector3(0f, 5f, -8f))));
		audioManager.AddComponent<AudioSource>();
		audioManager.AddComponent<AudioManager>()._audio = new AudioClip[] { new AudioClip("coin"), new AudioClip("powerup") };
		GameObject sphere = Make("shield_power", player, new Vector3(0f, 1f, 0f));
		sphere.AddComponent<Renderer>();
		sphere.AddComponent<PowerViewScript>()._sphereTex = new Texture[] { new Texture("shield"), new Texture("boost") };
		sphere.active = false;
		Make("Blob Shadow", player);
		GameObject powerEffect = Make("FX_powerUp", player);
		powerEffect.AddComponent<ParticlesScript>();
		Clips(powerEffect, new string[] { "fx_powerup" }, new float[] { 1f });

		GameObject database = Make("ItemDatabase", null);
		InvDatabase items = database.AddComponent<InvDatabase>();
		string[] itemNames = new string[] { "Sword", "Shield", "Helmet" };
		for (int i = 0; i < itemNames.Length; i++) {
			InvBaseItem item = new InvBaseItem();
			item.name = itemNames[i];
			// Level ranges: Sword 1 to 10, Shield 6 to 15, Helmet 11 to 20.
			item.minItemLevel = 1 + 5 * i;
			item.maxItemLevel = 10 + 5 * i;
			items.items.Add(item);
		}
		GameObject equipButton = Make("EquipButton", null);
		equipButton.AddComponent<EquipRandomItem>().equipment = equipment;

		// Effects that play once as the level starts.
		GameObject sparks = Make("Sparks", Make("StartEffect", null));
		sparks.AddComponent<ParticlesScript>();
		Clips(sparks, new string[] { "sparks" }, new float[] { 1f });
		GameObject flipBook = Make("FlipBook", null);
		flipBook.AddComponent<Renderer>();
		flipBook.AddComponent<TextureScript>().textures = new Texture[] { new Texture("flame1"), new Texture("flame2"), new Texture("flame3") };

		// Runs last, as it wires the components added above.
		BuildUI(gameManager, mainScript, scoreManager, store);
	}

	private static void BuildUI(GameObject gameManager, MainScript mainScript, ScoreManager scoreManager, PurchaseStoreScript store)
	{
		GameObject root = Make("UI Root", null);
		ClickManagerScript click = root.AddComponent<ClickManagerScript>();
		click._gameStateValue = mainScript;
		mainScript.clickManager = click;
		mainScript.scoreManager = scoreManager;

		GameObject menu = Make("MainMenu", root);
		click.Main_menuHUD = menu;
		MainMenuBackHandleScript menuBack = menu.AddComponent<MainMenuBackHandleScript>();
		menuBack.clickManager = click;
		Button("PlayButton", menu, root, "PlayClickBtn");
		Button("ShopButton", menu, root, "ShopClickBtn");
		click.SoundBtn = SoundButton("SoundButton", menu, root);
		Button("SettingsButton", menu, root, "settinsclick");
		click.bgGrid = Make("BgGrid", menu, new Vector3(0f, -137.095f, 0f));
		click.grid = Make("Grid", menu, new Vector3(0f, -137.095f, 0f));
		Button("RateButton", click.grid, root, "MainMenuRateThisAppClick");
		Button("MoreAppsButton", click.grid, root, "MoreApp");
		Button("WhatsAppButton", click.grid, root, "shareButtonWhatsApp");
		Button("ShareButton", click.grid, root, "shareButtonCommon");
		// The rate dialog stands beside the menu, so that showing the menu again does not show it.
		menuBack.RateDialogBox = Make("RateDialog", root);
		// These two target the menu, where MainMenuBackHandleScript is, not the root.
		Button("RateLaterButton", menuBack.RateDialogBox, menu, "RateLaterButton");
		Button("RateNowButton", menuBack.RateDialogBox, menu, "ShowRateLink");
		menuBack.RateDialogBox.SetActiveRecursively(false);

		GameObject play = Make("GamePlay", root);
		click.Game_playHUD = play;
		play.AddComponent<GamePlayBackHandleScript>().clickManager = click;
		scoreManager.CoinText = Label("CoinLabel", play, "0");
		scoreManager.ScoreLabel = Label("ScoreLabel", play, "0");
		scoreManager.MultiplyerLabel = Label("MultiplierLabel", play, "x1");
		click._progressbar = Bar("PowerBar", play);
		click._multiplyerIcon = Make("PowerIcon", play);
		click._multiplyerIcon.AddComponent<UISprite>();
		click._secondProgressbar = Bar("SecondPowerBar", play);
		click._secondMultiplyerIcon = Make("SecondPowerIcon", play);
		click._secondMultiplyerIcon.AddComponent<UISprite>();
		// The tutorial's hints stand beside the HUD, so that showing the HUD does not show them.
		GameObject hints = Make("Hints", root);
		mainScript.Roll = Label("RollHint", hints, "Swipe down to roll").gameObject;
		mainScript.Jump = Label("JumpHint", hints, "Swipe up to jump").gameObject;
		mainScript.Right = Label("RightHint", hints, "Swipe right").gameObject;
		mainScript.Left = Label("LeftHint", hints, "Swipe left").gameObject;
		// Only the hints are hidden; their parent stays on, so switching one on shows it.
		foreach (GameObject hint in new GameObject[] { mainScript.Roll, mainScript.Jump, mainScript.Right, mainScript.Left }) hint.active = false;
		Button("PauseButton", play, root, "PauseClickBtn");
		// Every panel but the main menu starts hidden, so the level opens on the menu.
		play.SetActiveRecursively(false);

		GameObject pause = Make("GamePause", root);
		click.Game_pauseHUD = pause;
		GamePauseBackHandleScript pauseBack = pause.AddComponent<GamePauseBackHandleScript>();
		// Needs the component added to play above; before that, GetComponent would give null.
		pauseBack.gamePlay = play.GetComponent<GamePlayBackHandleScript>();
		GameObject moving = Make("MovingPanel", pause, new Vector3(-65.36075f, 0f, 0f));
		click.MovingPanel_GamePauseHUD = moving;
		Button("ResumeButton", moving, root, "ResumeClickBtn");
		click.PauseSoundButton = SoundButton("PauseSoundButton", moving, root);
		// The pause panel's handler and the click manager share one sound button.
		pauseBack.SoundBtn = click.PauseSoundButton;
		Button("PauseHomeButton", moving, root, "HomeClickBtn");
		Button("PauseRestartButton", moving, root, "RestartClickBtn");
		pause.SetActiveRecursively(false);

		GameObject over = Make("GameOver", root);
		click.Game_overHUD = over;
		over.AddComponent<GameOverBachHandleScript>();
		mainScript.scoreLabel = Label("GameOverScore", over, "0");
		mainScript.coinLabel = Label("GameOverCoins", over, "0");
		Button("GameOverHomeButton", over, root, "HomeClickBtn");
		Button("GameOverRestartButton", over, root, "RestartClickBtn");
		over.SetActiveRecursively(false);

		GameObject shop = Make("Shop", root);
		click.ShopHUD = shop;
		StoreScript storeScript = shop.AddComponent<StoreScript>();
		storeScript.MainMenuHUD = menu;
		storeScript.ShopHUD = shop;
		storeScript.purchaseValue = store;
		storeScript.scoreScript = scoreManager;
		storeScript.TotalUserCoins = Label("TotalCoins", shop, "0");
		storeScript.BoostScoreLabel = Label("BoostPrice", shop, "");
		storeScript.CoinDoublerScoreLabel = Label("CoinDoublerPrice", shop, "");
		storeScript.MagnetScoreLabel = Label("MagnetPrice", shop, "");
		storeScript.MultiplyerScoreLabel = Label("MultiplierPrice", shop, "");
		storeScript.ShieldScoreLabel = Label("ShieldPrice", shop, "");
		storeScript._progressbarBoost = Bar("BoostLevel", shop);
		storeScript._progressbarCoindoubler = Bar("CoinDoublerLevel", shop);
		storeScript._progressbarMagnet = Bar("MagnetLevel", shop);
		storeScript._progressbarMultiplyer = Bar("MultiplierLevel", shop);
		storeScript._progressbarShield = Bar("ShieldLevel", shop);
		// The shop buttons target the shop's own StoreScript rather than the root.
		Button("BuyBoost", shop, shop, "DeductCoinsForBoost");
		Button("BuyCoinDoubler", shop, shop, "DeductCoinsForCoindoubler");
		Button("BuyMagnet", shop, shop, "DeductCoinsForMagnet");
		Button("BuyMultiplier", shop, shop, "DeductCoinsForMultiplyer");
		Button("BuyShield", shop, shop, "DeductCoinsForShield");
		storeScript.Facebook_button = Button("LikeButton", shop, shop, "LikeFacebookClick");
		Make("Background", storeScript.Facebook_button).AddComponent<UISlicedSprite>().spriteName = "like";
		storeScript.Facebooklabel = Label("LikeLabel", storeScript.Facebook_button, "Like us: 1000 coins");
		Button("ShopHomeButton", shop, shop, "HomeButtonClick");
		shop.SetActiveRecursively(false);
	}
}
