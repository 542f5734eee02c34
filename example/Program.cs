// The start: does the host's part that Unity plays for the game. It builds the two scenes in code
// with the game's own components and blank placeholder art and sounds, loads "menuScene", runs
// frames of 0.02 s and takes one typed command a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Run(Console.In);
	}

	/// <summary>
	/// Reads commands until the input ends or the game has called Application.Quit. The quit check
	/// comes first, so no line is read after a quit: with "click exit\nshow\n" the show line is
	/// never run.
	/// </summary>
	public static void Run(TextReader input)
	{
		Start();
		string line;
		while (!Application.quitCalled && (line = input.ReadLine()) != null) {
			Command(line);
		}
	}

	/// <summary>
	/// Both builders are registered before the first load, because SceneManager.Load looks the name
	/// up in sceneBuilders. LoadScene only records the name, so it is the Frame call that builds
	/// menuScene and wakes its objects. Calling Start again overwrites the two dictionary entries
	/// and loads the menu afresh.
	/// </summary>
	public static void Start()
	{
		SceneManager.sceneBuilders["menuScene"] = BuildMenuScene;
		SceneManager.sceneBuilders["gameScene"] = BuildGameScene;
		SceneManager.LoadScene("menuScene");
		Application.Frame();
	}

	/// <summary>
	/// Carries out one command, then runs its frames so deferred loads and destroys take effect.
	/// </summary>
	public static void Command(string line)
	{
		// Empty entries are dropped, so "  click   start " gives ["click", "start"] and a blank
		// line returns without running a frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// Every command runs one frame unless wait sets another count.
		int frames = 1;
		GameObject obj;
		switch (words[0]) {
			case "click":
				// When Find reports no match, break still leads to the frame loop, so the frame
				// runs anyway.
				if ((obj = Find(words[1])) == null) break;
				Button button = obj.GetComponent<Button>();
				Toggle toggle = obj.GetComponent<Toggle>();
				// A button is pressed only while interactable; otherwise a toggle on the same
				// object flips, and setting isOn fires onValueChanged with the listeners added in
				// BuildMenuScene.
				if (button != null && button.interactable) {
					button.onClick.Invoke();
				} else if (toggle != null) {
					toggle.isOn = !toggle.isOn;
				}
				break;
			case "type":
				if ((obj = Find(words[1])) == null) break;
				// The words after the name are joined with single spaces, so "type name Max
				// Power" sets "Max Power", because Split has already dropped the empty entries.
				obj.GetComponent<TMP_InputField>().text = string.Join(" ", words.Skip(2));
				break;
			case "tap":
				// One Began touch in screen pixels, seen by one Update pass only, since Frame
				// clears Input.touches afterwards. Through ScreenToWorldPoint, "tap 270 100" lands
				// at world x (270 - 540) * 5 / 960 = -1.40625.
				Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = new Vector2(Number(words[1]), Number(words[2])) } };
				break;
			case "hit":
				GameObject ball = Find("object_ball");
				// The target must have an enabled Collider2D, so an object whose collider a script
				// has turned off can no longer be hit.
				if (ball == null || (obj = Find(words[1], true)) == null) break;
				ball.GetComponent<Rigidbody2D>().velocity = new Vector2(Number(words[2]), Number(words[3]));
				// With the ball straight above the target, the contact normal for the ball is (0,
				// 1). A velocity of (0, -5) has a dot product of -5 with it and becomes (0, -5) +
				// (0, 1) * 10 = (0, 5) before any OnCollisionEnter2D runs.
				Physics2D.Collide(ball, obj);
				break;
			case "move":
				if ((obj = Find(words[1])) == null) break;
				obj.transform.position = new Vector2(Number(words[2]), Number(words[3]));
				break;
			case "wait":
				// Seconds become frames of Time.deltaTime, rounded: "wait 4.1" gives 205 frames,
				// "wait 0.02" gives 1, and "wait 0.001" gives 0, so no frame runs.
				frames = (int)Math.Round(Number(words[1]) / Time.deltaTime);
				break;
			case "show":
				// Inactive objects, prefabs among them, are skipped, and the lines follow creation
				// order.
				foreach (GameObject shown in GameObject.sceneObjects.Where(o => o.activeInHierarchy)) {
					Console.WriteLine(Describe(shown));
				}
				break;
			default:
				// Returning here skips the frame loop, so an unknown word runs no frame.
				Console.WriteLine("unknown command: " + words[0]);
				return;
		}
		// Deferred destroys and a requested scene load only take effect inside Frame.
		for (int i = 0; i < frames; i++) {
			Application.Frame();
		}
	}

	/// <summary>
	/// Gives the first match in creation order. With withCollider, "?. == true" makes an object
	/// without a Collider2D count as no match rather than throwing.
	/// </summary>
	static GameObject Find(string name, bool withCollider = false)
	{
		GameObject obj = GameObject.sceneObjects.FirstOrDefault(o => o.activeInHierarchy && o.name == name
			&& (!withCollider || o.GetComponent<Collider2D>()?.enabled == true));
		if (obj == null) {
			Console.WriteLine("no live object " + name);
		}
		return obj;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale; text that is not a
	/// number throws FormatException.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// Builds one line for each object. The shown text is taken from TextMeshProUGUI, then
	/// TMP_InputField, then Text, and newlines are escaped so the object stays on a single line,
	/// for example: score (0, 0) text "SCORE: 0".
	/// </summary>
	static string Describe(GameObject obj)
	{
		Text text = obj.GetComponent<Text>();
		Toggle toggle = obj.GetComponent<Toggle>();
		Button button = obj.GetComponent<Button>();
		Sprite sprite = obj.GetComponent<SpriteRenderer>()?.sprite;
		RectTransform rect = obj.GetComponent<RectTransform>();
		string shown = obj.GetComponent<TextMeshProUGUI>()?.text ?? obj.GetComponent<TMP_InputField>()?.text ?? text?.text;
		string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", obj.name, obj.transform.position.x, obj.transform.position.y);
		if (shown != null) line += " text \"" + shown.Replace("\n", "\\n") + "\"";
		if (text != null) line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", text.alpha);
		if (toggle != null) line += toggle.isOn ? " on" : " off";
		if (button != null) line += button.interactable ? " interactable" : " not interactable";
		if (sprite != null) line += " sprite " + sprite.name;
		if (rect != null) line += " width " + rect.width;
		return line;
	}

	// Scene building: blank placeholder art and sounds carry a name only.

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		// Positions are world positions, so parenting with false leaves them as they are.
		GameObject obj = new GameObject(name) { tag = tag };
		if (parent != null) obj.transform.SetParent(parent.transform, false);
		return obj;
	}

	/// <summary>
	/// A blank asset that carries only a name; the names are what Describe, AudioSource and the
	/// tests read back.
	/// </summary>
	static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	static GameObject Body(string name, string tag = "Untagged")
	{
		// The collider keeps its default 1 by 1 box around the position, and the sprite takes the
		// object's name.
		GameObject obj = Make(name, null, tag);
		obj.AddComponent<Collider2D>();
		obj.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
		return obj;
	}

	static GameObject BuildAudioManager()
	{
		string[] names = { "musicMain", "ballBounce1", "ballBounce2", "birdScreech1", "catHiss1", "dogBark1", "dogBark2", "branchBrush1",
			"combo1", "combo2", "combo3", "combo4", "combo5", "combo6" };
		GameObject audioManager = Make("AudioManager");
		SoundCollection collection = new SoundCollection();
		// Only musicMain loops. A new AudioManager is built for each scene because Load kills
		// every object of the old one.
		collection.sounds = names.Select(n => new Sound { name = n, clip = Art<AudioClip>(n), loop = n == "musicMain" }).ToArray();
		// Fields set after AddComponent are in place in time: while a scene builds,
		// activeInHierarchy is false, so AddComponent's Wake calls no Awake until Load wakes the
		// finished scene.
		audioManager.AddComponent<AudioManager>().soundCollection = collection;
		return audioManager;
	}

	static T AddChild<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	static void AddButton(string name, GameObject parent, UnityAction onClick)
	{
		AddChild<Button>(name, parent).onClick.AddListener(onClick);
	}

	// The menus start inactive; MenuManager shows one.
	static GameObject Menu(string name, GameObject manager)
	{
		GameObject menu = Make(name, manager);
		// A child of an inactive menu is itself inactive in the hierarchy, so the menu's scripts
		// and buttons wake only when the menu is switched on.
		menu.SetActive(false);
		return menu;
	}

	static void BuildMenuScene()
	{
		GameObject audioManager = BuildAudioManager();
		GameObject manager = Make("MenuManager");
		MenuManager menuManager = manager.AddComponent<MenuManager>();

		GameObject mainMenu = Menu("mainMenu", manager);
		MainMenuScript mainMenuScript = mainMenu.AddComponent<MainMenuScript>();
		mainMenuScript.audioManager = audioManager;
		mainMenu.AddComponent<LoadHighscoresScript>().highscoresText = AddChild<TextMeshProUGUI>("highscores", mainMenu);
		AddButton("start", mainMenu, mainMenuScript.StartGame);
		AddButton("exit", mainMenu, mainMenuScript.ExitGame);
		ToggleMusic toggleMusic = AddChild<Toggle>("music", mainMenu).gameObject.AddComponent<ToggleMusic>();
		toggleMusic.audioManager = audioManager;
		// The listener drops the new value; OnToggle is called on every change.
		toggleMusic.GetComponent<Toggle>().onValueChanged.AddListener(on => toggleMusic.OnToggle());
		ToggleSounds toggleSounds = AddChild<Toggle>("sounds", mainMenu).gameObject.AddComponent<ToggleSounds>();
		toggleSounds.GetComponent<Toggle>().onValueChanged.AddListener(on => toggleSounds.OnToggle());

		GameObject levelMenu = Menu("levelMenu", manager);
		BetweenLevelsScript betweenLevels = levelMenu.AddComponent<BetweenLevelsScript>();
		betweenLevels.levelCompleteText = AddChild<TextMeshProUGUI>("levelText", levelMenu);
		ScoreAndBallCounter(levelMenu);
		AddButton("next", levelMenu, betweenLevels.GotoNextLevel);
		// BetweenLevelsScript holds the button's GameObject, while the RewardedAdButton sits on
		// that same object.
		betweenLevels.watchAdButton = AddChild<Button>("watchAd", levelMenu).gameObject;
		betweenLevels.watchAdButton.AddComponent<RewardedAdButton>();

		GameObject gameOverMenu = Menu("gameOverMenu", manager);
		HasHighscoreScript hasHighscore = gameOverMenu.AddComponent<HasHighscoreScript>();
		hasHighscore.hasHighscoreText = AddChild<TextMeshProUGUI>("highscoreText", gameOverMenu);
		hasHighscore.yourNameInput = AddChild<TMP_InputField>("name", gameOverMenu);
		hasHighscore.yourNameInputObject = hasHighscore.yourNameInput.gameObject;
		GameOverMenuScript gameOverMenuScript = gameOverMenu.AddComponent<GameOverMenuScript>();
		gameOverMenuScript.menuManager = manager;
		// One button runs two handlers in a fixed order: OnOkayButton, then ToMainMenu.
		AddButton("ok", gameOverMenu, () => { hasHighscore.OnOkayButton(); gameOverMenuScript.ToMainMenu(); });

		// These references are set last, which still comes before any script wakes.
		menuManager.mainMenu = mainMenu;
		menuManager.levelMenu = levelMenu;
		menuManager.gameOverMenu = gameOverMenu;
	}

	static void ScoreAndBallCounter(GameObject parent)
	{
		ScoreScript score = AddChild<ScoreScript>("score", parent);
		// The score text sits on the same object as ScoreScript.
		score.scoreText = score.gameObject.AddComponent<TextMeshProUGUI>();
		GameObject counter = new GameObject("ballsLeft");
		// The RectTransform has to replace the plain Transform before parenting. AddComponent
		// swaps in the new Transform without a parent, so parenting first would leave the old
		// Transform in the parent's children.
		counter.AddComponent<RectTransform>();
		if (parent != null) counter.transform.SetParent(parent.transform, false);
		counter.AddComponent<BallsLeftScript>();
	}

	static void BuildGameScene()
	{
		// Built first, so its OnEnable pauses play before the ball wakes.
		GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
		// Tagged MainCamera so that Camera.main finds it; DogBouncer and RemoveOnTap are also
		// handed the camera directly.
		Camera cam = Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		GameObject audioManager = BuildAudioManager();

		LevelLoader levelLoader = Make("LevelLoader").AddComponent<LevelLoader>();
		levelLoader.spawnPoint = Prefab(Make("spawnPoint"));
		levelLoader.spawnPoint.AddComponent<SpawnPoint>();
		levelLoader.birdPrefab = Prefab(Body("bird", "Enemy"));
		BirdFly bird = levelLoader.birdPrefab.AddComponent<BirdFly>();
		// Copy remaps fields that point at the prefab's own components, so each clone's animator
		// is its own. audioManager points outside the prefab, so every clone shares it.
		bird.animator = levelLoader.birdPrefab.AddComponent<Animator>();
		bird.audioManager = audioManager;
		levelLoader.catPrefab = Prefab(Body("cat", "Enemy"));
		CatWalk cat = levelLoader.catPrefab.AddComponent<CatWalk>();
		cat.animator = levelLoader.catPrefab.AddComponent<Animator>();
		cat.audioManager = audioManager;
		levelLoader.leafPrefab = Prefab(Body("leaf", "Neutral"));
		LeafFall leaf = levelLoader.leafPrefab.AddComponent<LeafFall>();
		leaf.audioManager = audioManager;
		leaf.leafDed = Art<Sprite>("leafDed");
		levelLoader.dogHousePrefab = Prefab(Body("dogHouse"));
		levelLoader.dogHousePrefab.AddComponent<DogHouseBounce>();

		BonusTextSpawner bonusTextSpawner = Make("BonusTextSpawner").AddComponent<BonusTextSpawner>();
		bonusTextSpawner.canvas = Make("Canvas").AddComponent<Canvas>();
		bonusTextSpawner.bonusTextAsset = Prefab(Make("bonusText"));
		// The text field is remapped by Copy to the clone's own Text.
		bonusTextSpawner.bonusTextAsset.AddComponent<MoveVerticallyThenDie>().text = bonusTextSpawner.bonusTextAsset.AddComponent<Text>();

		GameObject ball = Body("object_ball", "Ball");
		// The ball is a live object, not a prefab; BallRespawner keeps this same instance.
		ball.transform.position = new Vector2(0f, 2f);
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<BallScript>().audioManager = audioManager;
		Make("BallRespawner").AddComponent<BallRespawner>().ball = ball;

		GameObject dog = Body("dog");
		dog.AddComponent<Rigidbody2D>();
		DogBouncer dogBouncer = dog.AddComponent<DogBouncer>();
		dogBouncer.cam = cam;
		dogBouncer.DogeUp = Art<Sprite>("dogUp");
		dogBouncer.DogeDown = Art<Sprite>("dogDown");
		dogBouncer.audioManager = audioManager;

		// The overlay's box covers the whole screen.
		GameObject tapToStart = Make("tapToStart");
		// The camera is 10 units tall over 1920 pixels, so 1080 pixels across make 1080 * 10 /
		// 1920 = 5.625 units.
		tapToStart.AddComponent<Collider2D>().size = new Vector2(5.625f, 10f);
		tapToStart.AddComponent<RemoveOnTap>().cam = cam;

		// With no parent, the counter is a top-level object in the game scene.
		ScoreAndBallCounter(null);

		gameManager.levelLoader = levelLoader.gameObject;
		gameManager.bonusTextSpawner = bonusTextSpawner.gameObject;
		gameManager.audioManager = audioManager;
	}

	// A prefab is a template: never live, only copied.
	static GameObject Prefab(GameObject obj)
	{
		// Copy builds a new GameObject whose activeSelf starts true, so clones are live even
		// though the prefab is not.
		obj.SetActive(false);
		return obj;
	}
}
