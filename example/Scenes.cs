// The two scenes as Unity would load them: just the objects, components, tags and field values
// that the scripts look up or are given. No art.
using UnityEngine;

public static class Scenes
{
	// A fresh device with both scenes registered.
	public static void Start(bool editor = false)
	{
		// Host.Reset clears stored prefs, sign-in and pending input and restores 720×1280, so each
		// call starts a fresh device; the builders are only registered here and run later by
		// Host.Load.
		Host.Reset(editor);
		Host.Register("Menu", BuildMenu);
		Host.Register("Scene1", BuildScene1);
	}

	static void BuildMenu()
	{
		// The MainCamera tag is what Camera.main searches for.
		Make("Main Camera", new Vector3(0, 0, -10), null, "MainCamera").AddComponent<Camera>();
		var menu = Make("Menu", Vector3.zero).AddComponent<MenuScript>();
		// Each menu button is a child of the Menu object, so deactivating that object takes the
		// buttons out of the hierarchy with it.
		menu.playButton = Button("Play", 0.5f, 0.55f, menu.transform);
		menu.leaderboardButton = Button("Leaderboard", 0.5f, 0.45f, menu.transform);
		menu.achievementsButton = Button("Achievements", 0.5f, 0.37f, menu.transform);
		menu.shareButton = Button("Share", 0.5f, 0.29f, menu.transform);
		menu.emailButton = Button("Email", 0.5f, 0.21f, menu.transform);
		menu.rateButton = Button("Rate", 0.5f, 0.13f, menu.transform);
		// SoundOn and SoundOff share one spot at 5% of the screen height; the menu script is given
		// both.
		menu.soundOnButton = Button("SoundOn", 0.5f, 0.05f, menu.transform);
		menu.soundOffButton = Button("SoundOff", 0.5f, 0.05f, menu.transform);
		// A GUIText's transform position is read in viewport units, so (0.5, 0.8) is centred
		// across and four fifths up.
		menu.bestScoreText = Make("BestScore", new Vector3(0.5f, 0.8f), menu.transform).AddComponent<GUIText>();
		Make("GoogleAnalytics", Vector3.zero).AddComponent<GoogleAnalytics>();
	}

	static void BuildScene1()
	{
		var camera = Make("Main Camera", new Vector3(0, 0, -10), null, "MainCamera");
		camera.AddComponent<Camera>();

		var player = Make("Player", new Vector3(0, -3), null, "Player");
		player.AddComponent<PlayerScript>();
		player.AddComponent<Rigidbody2D>();
		// The 0.6 collider sits 0.1 inside the 0.8 sprite on each side, so a defender's body only
		// registers once the drawn shapes already overlap.
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		player.AddComponent<SpriteRenderer>().size = new Vector2(0.8f, 0.8f);

		var follow = camera.AddComponent<CameraControl>();
		follow.followTransform = player.transform;
		follow.moveSpeed = 5;

		var score = Make("Score", new Vector3(0.5f, 0.95f));
		var scoreText = score.AddComponent<GUIText>();
		scoreText.text = "0";
		var scaler = score.AddComponent<GUITextScaler>();
		scaler.fontHuge2048 = new Font("Huge2048");
		scaler.fontLarge1024 = new Font("Large1024");
		scaler.fontMedium768 = new Font("Medium768");
		scaler.fontSmall = new Font("Small");

		// Chase zone reaching below, body that tackles, close-call zone a little wider than the body.
		var defender = Make("Defender", Vector3.zero);
		defender.AddComponent<EnemyScript>();
		defender.AddComponent<MoveScript>().speed = new Vector2(2, 2);
		defender.AddComponent<Rigidbody2D>();
		defender.AddComponent<Animator>();
		// The chase trigger is 2 wide and 8 tall around the defender's centre, so a defender at y
		// 5 covers y 1 to 9.
		Box(defender, 2, 8);
		Make("Sprite", Vector3.zero, defender.transform).AddComponent<SpriteRenderer>().size = new Vector2(0.8f, 0.8f);
		// Tagged Enemy: the player entering this 0.5 square body is what ends the game.
		Box(Make("Body", Vector3.zero, defender.transform, "Enemy"), 0.5f, 0.5f);
		var closeCall = Make("CloseCall", Vector3.zero, defender.transform);
		closeCall.AddComponent<CloseCallScript>();
		// At 1.2 wide the close-call zone reaches 0.35 past the body on each side at the same
		// height.
		Box(closeCall, 1.2f, 0.5f);
		// Host.Prefab removes the defender and its three children from the scene, so only copies
		// made from PoolObject are updated or collide.
		Host.Prefab(defender);

		var text = Make("ScrollingText", Vector3.zero);
		text.AddComponent<GUIText>();
		text.AddComponent<CloseCallScrollingText>().enabled = false;
		Host.Prefab(text);

		// PlayerScript.Awake looks this tag up to reach the ScoreTrackerScript added below.
		var scripts = Make("Scripts", Vector3.zero, null, "Scripts");
		var spawn = scripts.AddComponent<SpawnScript>();
		spawn.PoolObject = defender;
		spawn.scrollingTextPrefab = text.transform;
		scripts.AddComponent<ScoreTrackerScript>().scoreTextObject = scoreText;
		var setup = scripts.AddComponent<CameraSetup>();
		// These sound buttons sit near the top right at (0.9, 0.9) with no parent.
		setup.soundOnButton = Button("SoundOn", 0.9f, 0.9f, null);
		setup.soundOffButton = Button("SoundOff", 0.9f, 0.9f, null);
		scripts.AddComponent<BugSenseHandler>();

		// Three pitch sections, 20 units tall, that do not move.
		var background = Make("Background", Vector3.zero);
		var scrolling = background.AddComponent<ScrollingScript>();
		scrolling.isLooping = true;
		scrolling.direction = Vector2.zero;
		scrolling.enemy = defender;
		scrolling.scriptsGameObject = scripts;
		for (int i = 0; i < 3; i++)
		{
			// Section i is centred at -10 + 20i, so the three sit at -10, 10 and 30 and together
			// cover y from -20 to 40.
			Make("Pitch" + (i + 1), new Vector3(0, -10 + 20 * i), background.transform).AddComponent<SpriteRenderer>().size = new Vector2(6, 20);
		}
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	// A button centred at a point of the screen, given in parts of its width and height.
	static GUITexture Button(string name, float x, float y, Transform parent)
	{
		// Sizes follow the screen at build time: at 720×1280 a button is 288 by about 91.4 pixels,
		// and a later resolution change affects only scenes built after it.
		float width = Screen.width / 2.5f, height = Screen.height / 14f;
		var button = Make(name, Vector3.zero, parent).AddComponent<GUITexture>();
		// The inset's corner is the centre minus half the size, so Play at (0.5, 0.55) starts at
		// (216, about 658.3) and is centred on (360, 704).
		button.pixelInset = new Rect(x * Screen.width - width / 2, y * Screen.height - height / 2, width, height);
		return button;
	}

	static void Box(GameObject go, float width, float height)
	{
		var box = go.AddComponent<BoxCollider2D>();
		// Every box made here is a trigger; Host reports an overlap only when at least one of the
		// pair is a trigger, and the player's own collider is not one.
		box.isTrigger = true;
		box.size = new Vector2(width, height);
	}
}
