// The host's part for this game, as Unity does it from the scene file: builds the scene from the
// game's own classes, sets each script's public fields, keeps the prefabs out of the scene, and runs
// the frames for the typed commands. Sprites, clips and textures are blank placeholders with names.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene once in Launch and keeps the objects that Run, Land, Topple and Status need
/// again later.
/// </summary>
public class Scene
{
	public GameObject camera;
	public GUIManager gui;
	public AudioManager audio;
	public Gameplay gameplay;
	public InputManager input;
	public GameObject road;
	public GameObject moreBy;
	public GameObject thanks;
	public GameObject city;
	public GameObject[] people;
	/// <summary>
	/// Every button in the order it was made; that order fixes each button's place on screen and
	/// which of two same-named buttons tap finds first.
	/// </summary>
	public readonly List<GameObject> buttons = new List<GameObject>();
	/// <summary>
	/// Falling people that Land has already set on the road, so a later land command neither moves
	/// them again nor sends them a second collision.
	/// </summary>
	readonly List<GameObject> landed = new List<GameObject>();

	/// <summary>One launch: the scene built over the PlayerPrefs file, and its first frame run.</summary>
	public static Scene Launch(string prefsFile)
	{
		Host.Launch(prefsFile);
		var scene = new Scene();
		scene.Build();
		// One frame runs before the scene is handed back, so the first status line already shows
		// the state after it.
		Host.Frame();
		return scene;
	}

	void Build()
	{
		// The camera sits at z -35; panels and the placement arrow hang under it at local z 35,
		// which puts them at world z 0.
		camera = Make("Main Camera", null, 0, 0, -35);
		// Camera.main looks for this tag on an active object that has a Camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		// GUIManager first: its Start loads the save data that the other scripts read.
		gui = new GameObject("GUIManager").AddComponent<GUIManager>();
		gui.mainMenu = Panel("mainMenu");
		gui.optionsMenu = Panel("options");
		gui.gameGUI = Panel("game");
		gui.otherLORSADEX = Panel("promo");
		gui.googlePlus = Panel("question");
		gui.howToPlayFade = Panel("howToPlay");
		gui.forSaleSign = Panel("forSaleSign");
		gui.spaceBack = Panel("spaceBack");
		gui.starBack = Panel("starBack");
		// Buttons are made panel by panel here; the Toggle calls and the NoAds lookup below search
		// this list, so these loops must run first.
		foreach (string name in new[] { "PlayNow", "Options", "LeaderBoards", "Achievements", "RateThisApp", "NoAds", "Twitter", "TweetScore", "ShareScore" })
			Button(name, gui.mainMenu);
		foreach (string name in new[] { "AudioEnabler", "MusicEnabler", "SirenToggle", "GPlusToggle", "AdsLocation", "RestorePurchase", "BackOptions" })
			Button(name, gui.optionsMenu);
		// GPlusToggle is made a second time under the question panel; Toggle picks by parent and
		// tap by which one is shown.
		foreach (string name in new[] { "GPlusToggle", "Back", "RateThisApp2" })
			Button(name, gui.googlePlus);
		GameObject website = Button("Website", gui.otherLORSADEX);
		moreBy = Button("Website1", gui.otherLORSADEX);
		Button("closeOtherLORSADEX", gui.otherLORSADEX);
		// Each pair becomes the toggle's sprite array in the order given; the siren pair is given
		// as sirenOff then sirenOn, the reverse of the sound and music pairs.
		gui.audioButton = Toggle("AudioEnabler", out gui.audioButtonTextures, "soundOn", "soundOff");
		gui.musicButton = Toggle("MusicEnabler", out gui.musicButtonTextures, "musicOn", "musicOff");
		gui.sirenButton = Toggle("SirenToggle", out gui.sirenButtonTextures, "sirenOff", "sirenOn");
		gui.GPlusToggleButton = Toggle("GPlusToggle", out gui.GPlusToggleButtonTextures, "signedIn", "signedOut");
		gui.adsLocationButton = Toggle("AdsLocation", out gui.adsLocationButtonTextures, "adsBottom", "adsTop");
		// Only the main menu has a NoAds button, so First finds that one.
		gui.noAds = buttons.First(b => b.name == "NoAds").transform;
		// thanks sits at (5, -1) in the main menu, and Status lists it only while it and the menu
		// are both active.
		thanks = Make("thanks", gui.mainMenu, 5, -1, 0);
		gui.noAdsThanks = thanks.transform;
		website.AddComponent<GifSequence>().bannerSprites = Sprites("promoGame0", "promoGame1", "promoGame2", "promoGame3", "promoGame4");

		audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		// Only the two music players start with a clip; a Play on any other source before its clip
		// is set prints "none".
		audio.musicPlayer = Source("musicPlayer", "menuMusic");
		audio.buttonPlayer = Source("buttonPlayer", null);
		audio.SirenPlayer = Source("SirenPlayer", null);
		audio.FirePlayer = Source("FirePlayer", null);
		audio.BlockCollidePlayer = Source("BlockCollidePlayer", null);
		audio.ScorePlayer = Source("ScorePlayer", null);
		audio.ScorePlayer2 = Source("ScorePlayer2", null);
		audio.SpawnBrickPlayer = Source("SpawnBrickPlayer", null);
		audio.GameMusicPlayer = Source("GameMusicPlayer", "gameMusic");
		audio.CollapsePlayer1 = Source("CollapsePlayer1", null);
		audio.CollapsePlayer2 = Source("CollapsePlayer2", null);
		audio.CollapsePlayer3 = Source("CollapsePlayer3", null);
		audio.CollapsePlayer4 = Source("CollapsePlayer4", null);
		audio.WillhelmPlayer1 = Source("WillhelmPlayer1", null);
		audio.SplatPlayer1 = Source("SplatPlayer1", null);
		audio.SplatPlayer2 = Source("SplatPlayer2", null);
		audio.SplatPlayer3 = Source("SplatPlayer3", null);
		audio.CreepPlayer1 = Source("CreepPlayer1", null);
		// Clips always gives an array, so a single clip is taken as element 0.
		audio.menuClickClip = Clips("menuClick")[0];
		audio.siren = Clips("siren")[0];
		audio.fireLoop = Clips("fireLoop")[0];
		audio.point = Clips("point")[0];
		audio.bong1 = Clips("bong1")[0];
		audio.bong2 = Clips("bong2")[0];
		audio.bong3 = Clips("bong3")[0];
		audio.blockCollide = Clips("blockCollide0", "blockCollide1", "blockCollide2");
		audio.spawnBrick = Clips("spawnBrick0", "spawnBrick1");
		audio.collapse = Clips("collapse0", "collapse1", "collapse2", "collapse3");
		audio.willhelm = Clips("willhelm")[0];
		audio.splat = Clips("splat0", "splat1");
		audio.creep = Clips("creep")[0];

		gameplay = new GameObject("Gameplay").AddComponent<Gameplay>();
		gameplay.mainCamera = camera;
		gameplay.GameMusicPlayer = audio.GameMusicPlayer.gameObject;
		gameplay.replayButton = Button("GoButton", gui.gameGUI);
		gameplay.backButton = Button("BackFromGame", gui.gameGUI);
		gameplay.scoreVisible = Make("score", gui.gameGUI, 0, 4, 0);
		gameplay.playerScoreText = gameplay.scoreVisible.AddComponent<TextMesh>();
		gameplay.highScoreVisible = Make("bestScore", gui.gameGUI, 0, 2, 0);
		gameplay.playerHighScoreText = gameplay.highScoreVisible.AddComponent<TextMesh>();
		// Under the camera like the panels: 3.17 above its centre at world z 0. Its world x is the
		// marker x in Status.
		gameplay.placementArrow = Make("placementArrow", camera, 0, 3.17f, 35);
		gameplay.placementArrowSprite = gameplay.placementArrow.AddComponent<SpriteRenderer>();
		gameplay.arrowSprites = Sprites("arrowReady", "arrowWait");
		gameplay.placementArrowIndicator = Make("placementArrowIndicator", camera, 0, 4.1f, 34);
		gameplay.zeroDevice = Make("zeroDevice", camera, 0, 0, 35);
		gameplay.smoke = Make("smoke", null, 0, 0, 0);
		gameplay.smoke.SetActive(false);
		// Thirteen falling-person prefabs, shared by every window of every block through
		// WindowDecision.person.
		GameObject[] fallingPeople = new GameObject[13];
		for (int i = 0; i < 13; i++)
		{
			fallingPeople[i] = Prefab("fallingPerson" + i, "Person");
			fallingPeople[i].AddComponent<Rigidbody>();
			fallingPeople[i].AddComponent<PersonFall>();
		}
		gameplay.enemySquare = new GameObject[6];
		for (int i = 0; i < 6; i++) gameplay.enemySquare[i] = Block(i, fallingPeople);
		// Tagged Dropped like the blocks, so a base placed in the scene counts among Status's
		// blocks and can be the one below for Land.
		gameplay.baseSquare = Prefab("base", "Dropped");
		BaseBurn burn = gameplay.baseSquare.AddComponent<BaseBurn>();
		burn.square = gameplay.baseSquare.GetComponent<SpriteRenderer>();
		burn.materials = Sprites("baseBurnt")[0];

		input = new GameObject("InputManager").AddComponent<InputManager>();
		input.guiManager = gui;

		// Five car prefabs, each with its own fire child 0.2 above it; both car spawners get this
		// same array.
		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			cars[i] = Prefab("car" + i, "Car");
			cars[i].AddComponent<AudioSource>();
			GameObject fire = Make("carFire", cars[i], 0, 0.2f, 0);
			fire.AddComponent<SpriteRenderer>();
			cars[i].AddComponent<CarDriveThenDestroy>().fire = fire;
		}
		people = new GameObject[13];
		for (int i = 0; i < 13; i++)
		{
			// Indexes 0 to 8 are person0 to person8; above that odd ones are bananas and even ones
			// creepers: banana9, creeper10, banana11, creeper12.
			people[i] = Prefab(i < 9 ? "person" + i : i % 2 == 1 ? "banana" + i : "creeper" + i, "Person");
			PersonWalkThenDestroy walk = people[i].AddComponent<PersonWalkThenDestroy>();
			walk.currentPerson = people[i].GetComponent<SpriteRenderer>();
			// Each person gets its own scared sprite named after it, for example person3Scared.
			walk.personScared = Sprites(people[i].name + "Scared")[0];
		}
		// i takes 9 and 11, the bananas; the loop below takes 10 and 12, the creepers.
		for (int i = 9; i < 13; i += 2)
		{
			bananadance dance = people[i].AddComponent<bananadance>();
			dance.banana = people[i].GetComponent<SpriteRenderer>();
			dance.bananaSprite = Sprites("banana0", "banana1", "banana2");
		}
		// One explosion-effect prefab, shared by both creepers.
		GameObject effect = Prefab("creeperExplosionEffect", "Explode");
		for (int i = 10; i < 13; i += 2)
		{
			CreeperExplode creeper = people[i].AddComponent<CreeperExplode>();
			creeper.explosion = Make("explosion", people[i], 0, 0, 0);
			creeper.explosion.AddComponent<SpriteRenderer>();
			creeper.explosion.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			creeper.explosion.SetActive(false);
			creeper.speed = 0.05f;
			creeper.creepexplode = effect;
		}
		// The two car spawners are children of carSpawners; the person spawners stand at the root
		// at the same places, x ±5.5 and y -3.
		gameplay.carSpawners = Make("carSpawners", null, 0, 0, 0);
		GameObject[] spawners = {
			Make("carSpawnerLeft", gameplay.carSpawners, -5.5f, -3, 0), Make("carSpawnerRight", gameplay.carSpawners, 5.5f, -3, 0),
			Make("personSpawnerLeft", null, -5.5f, -3, 0), Make("personSpawnerRight", null, 5.5f, -3, 0) };
		spawners[0].AddComponent<CarSpawner>().cars = cars;
		spawners[1].AddComponent<CarSpawner>().cars = cars;
		spawners[2].AddComponent<PersonSpawner>().people = people;
		spawners[3].AddComponent<PersonSpawner>().people = people;

		// Land moves each falling person to this y, -3.5.
		road = Make("road", null, 0, -3.5f, 0);
		road.tag = "Road";
		city = Make("city", null, 0, 0, 5);
		city.AddComponent<SpriteRenderer>().sprite = Sprites("city")[0];
		SetRenderingLayer layer = city.AddComponent<SetRenderingLayer>();
		layer.sortingLayer = "Background";
		layer.sortingOrder = 1;
		// Four fires across the city at x -6, -2, 2 and 6, y 1. Status counts only objects tagged
		// FireActive, so these are not counted while they stay tagged Fire.
		for (int i = 0; i < 4; i++) Fire(city, -6 + 4 * i, 1);
		new GameObject("moreByDownload").AddComponent<MoreByDownload>().moreBy = moreBy;
		// Reading material makes the renderer's material on the spot; the button's picture is then
		// a blank texture named moreGames.
		moreBy.renderer.material.mainTexture = new Texture2D { name = "moreGames" };
		SetBestScore best = new GameObject("setBestScore").AddComponent<SetBestScore>();
		best.bestScoreText = Make("menuBestScore", gui.mainMenu, 0, -3, 0).AddComponent<TextMesh>();

		// A factor for each known aspect: the screen's width over the 16:9 width it was drawn for.
		ResolutionManager resolution = new GameObject("resolutionManager").AddComponent<ResolutionManager>();
		resolution.scale4x5 = 0.45f;
		resolution.scale3x4 = 0.422f;
		resolution.scale2x3 = 0.375f;
		resolution.scale10x16 = 0.352f;
		resolution.scale9x16 = 0.317f;
		resolution.scale16x9 = 1;
		resolution.scale3x5 = 0.338f;
		resolution.scaleNOOKTablet = 0.33f;
		resolution.scaleNOOKTablet2 = 0.303f;
		// The backgrounds and city are scaled, all four spawners moved, and the how-to-play panel
		// centred.
		resolution.toScale = new[] { gui.spaceBack.transform, gui.starBack.transform, city.transform };
		resolution.toReposition = spawners.Select(s => s.transform).ToArray();
		resolution.toCenter = new[] { gui.howToPlayFade.transform };
		new GameObject("appTurboChecker").AddComponent<AppTurboChecker>().thanks = thanks;
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are relative to the parent, or world
	/// values when there is none.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	GameObject Panel(string name)
	{
		// With the camera at z -35, local z 35 is world z 0; panels follow the camera as it moves
		// because a child's position adds its parent's.
		return Make(name, camera, 0, 0, 35);
	}

	/// <summary>A button named as its case in GUIManager.ButtonPressed, each at its own place.</summary>
	GameObject Button(string name, GameObject panel)
	{
		int n = buttons.Count;
		// Fourteen to a row from x -7, rows 1.5 apart from y 4, relative to the panel: n 0 is at
		// (-7, 4), n 13 at (6, 4) and n 14 at (-7, 2.5).
		GameObject b = Make(name, panel, -7 + n % 14, 4 - 1.5f * (n / 14), 0);
		b.tag = "Button";
		b.AddComponent<BoxCollider2D>();
		b.AddComponent<SpriteRenderer>().sprite = Sprites(name)[0];
		buttons.Add(b);
		return b;
	}

	SpriteRenderer Toggle(string name, out Sprite[] sprites, string on, string off)
	{
		sprites = Sprites(on, off);
		// The parent test picks the options copy of GPlusToggle over the question one; First
		// throws if the button was not made before this call.
		return buttons.First(b => b.name == name && b.transform.parent == gui.optionsMenu.transform).GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Uses audio.gameObject, so it works only after audio is set; each source is a child of the
	/// AudioManager object.
	/// </summary>
	AudioSource Source(string name, string clip)
	{
		AudioSource source = Make(name, audio.gameObject, 0, 0, 0).AddComponent<AudioSource>();
		if (clip != null) source.clip = Clips(clip)[0];
		return source;
	}

	/// <summary>
	/// Each call makes new blank sprites, so two calls with the same name give different objects.
	/// </summary>
	static Sprite[] Sprites(params string[] names)
	{
		return names.Select(n => new Sprite { name = n }).ToArray();
	}

	static AudioClip[] Clips(params string[] names)
	{
		return names.Select(n => new AudioClip { name = n }).ToArray();
	}

	/// <summary>
	/// Tag and sprite are set before Host.Prefab, which takes the object out of the scene as a
	/// prefab.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject o = Make(name, null, 0, 0, 0);
		o.tag = tag;
		o.AddComponent<SpriteRenderer>().sprite = Sprites(name)[0];
		Host.Prefab(o);
		return o;
	}

	static void Fire(GameObject parent, float x, float y)
	{
		GameObject fire = Make("fire", parent, x, y, 0);
		fire.tag = "Fire";
		fire.AddComponent<SpriteRenderer>();
		fire.AddComponent<FireScript>().fireTextures = Sprites("fire0", "fire1");
	}

	/// <summary>
	/// Shared by every window of all six blocks: window0 to window19, two normal windows and one
	/// burned one.
	/// </summary>
	static readonly Sprite[] windowTypes = Sprites(Enumerable.Range(0, 20).Select(i => "window" + i).ToArray());
	static readonly Sprite[] normalWindows = Sprites("windowNormal0", "windowNormal1");
	static readonly Sprite windowBurned = Sprites("windowBurned")[0];

	/// <summary>A block prefab: four windows, two fires, the correct-drop mark and the clouds.</summary>
	static GameObject Block(int type, GameObject[] fallingPeople)
	{
		GameObject block = Make("block" + type, null, 0, 0, 0);
		// Tagged Dropped, the tag Land, Topple and Status look for.
		block.tag = "Dropped";
		block.AddComponent<Rigidbody>();
		TipDetection tip = block.AddComponent<TipDetection>();
		tip.square = block.AddComponent<SpriteRenderer>();
		string s = "block" + type;
		// For type 2 these are block2, block2Flash, block2Scored and block2Burnt0 to block2Burnt2,
		// in that order.
		tip.materials = Sprites(s, s + "Flash", s + "Scored", s + "Burnt0", s + "Burnt1", s + "Burnt2");
		// correctDrop sits 0.5 above the block's centre; the clouds start inactive.
		tip.correctDrop = Make("correctDrop", block, 0, 0.5f, 0);
		tip.clouds2 = Make("clouds", block, 0, 0, 0);
		tip.clouds2.SetActive(false);
		for (int i = 0; i < 4; i++)
		{
			// i from 0 to 3 gives (-0.25, 0.2), (0.25, 0.2), (-0.25, -0.2) and (0.25, -0.2): top
			// row, then bottom.
			GameObject window = Make("window", block, i % 2 == 0 ? -0.25f : 0.25f, i < 2 ? 0.2f : -0.2f, 0);
			window.AddComponent<SpriteRenderer>();
			WindowDecision decision = window.AddComponent<WindowDecision>();
			decision.windowType = windowTypes;
			decision.normalWindow = normalWindows;
			decision.windowBurned = windowBurned;
			decision.person = fallingPeople;
		}
		// Two fires at x -0.3 and 0.3, level with the centre.
		Fire(block, -0.3f, 0);
		Fire(block, 0.3f, 0);
		Host.Prefab(block);
		return block;
	}

	/// <summary>Runs one command and gives the status line after it.</summary>
	public string Run(string command)
	{
		// Split on single spaces: the first word is the command, the second the count.
		string[] words = command.Trim().Split(' ');
		int count = 1;
		// count stays 1 with no second word; TryParse writes 0 when it fails, so "wait x" runs no
		// frame.
		if (words.Length > 1) int.TryParse(words[1], out count);
		switch (words[0])
		{
			case "tap":
				// tap takes the last word as the name and the first button in creation order that
				// is active in the hierarchy, so a hidden panel's button is never tapped.
				GameObject button = buttons.FirstOrDefault(b => b.name == words[words.Length - 1] && b.activeInHierarchy);
				if (button == null) return "no button " + words[words.Length - 1] + " is shown\n" + Status();
				Host.mousePosition = ScreenPoint(button);
				// A tap is two frames: one with the mouse down over the button, one with it up.
				Host.mouseHeld = true;
				Host.Frame();
				Host.mouseHeld = false;
				Host.Frame();
				break;
			case "hold":
				// hold presses at the middle of the screen's width, an eighth of the way up, and
				// leaves the mouse down until release.
				Host.mousePosition = new Vector3(Screen.width / 2, Screen.height / 8, 0);
				Host.mouseHeld = true;
				Frames(count);
				break;
			case "release":
				Host.mouseHeld = false;
				Host.Frame();
				break;
			case "wait":
				Frames(count);
				break;
			case "escape":
				// Escape goes into Host.keys before the frame runs.
				Host.keys.Add(KeyCode.Escape);
				Host.Frame();
				break;
			case "land":
				Land();
				Host.Frame();
				break;
			case "topple":
				// Topple runs its own two frames.
				Topple();
				break;
			default:
				// An unknown command runs no frame and gives the command list.
				return "commands: tap NAME, hold N, release, wait N, land, topple, escape\n" + Status();
		}
		return Status();
	}

	/// <summary>Where an object shows on the screen, in pixels.</summary>
	public Vector3 ScreenPoint(GameObject o)
	{
		Camera view = camera.GetComponent<Camera>();
		Vector3 p = o.transform.position - camera.transform.position;
		// The reverse of ScreenToWorldPoint: relative to the camera, x over the view width
		// 2·size·aspect and y over 2·size, shifted by a half. With size 5, an object 5 above the
		// camera's centre lands at y = Screen.height; z is ignored.
		return new Vector3((p.x / (2 * view.orthographicSize * view.aspect) + 0.5f) * Screen.width, (p.y / (2 * view.orthographicSize) + 0.5f) * Screen.height, 0);
	}

	static void Frames(int count)
	{
		// Stops early once the game has quit.
		for (int i = 0; i < count && !Host.quit; i++) Host.Frame();
	}

	/// <summary>The newest block comes to rest on the one below it; each falling person meets the road.</summary>
	void Land()
	{
		// FindGameObjectsWithTag keeps Host.objects order, so the last found is the newest active
		// Dropped object and the one before it the one below.
		GameObject[] blocks = GameObject.FindGameObjectsWithTag("Dropped");
		// Nothing lands until at least two Dropped objects are active.
		if (blocks.Length > 1)
		{
			GameObject newest = blocks[blocks.Length - 1];
			GameObject below = blocks[blocks.Length - 2];
			// The newest keeps its x and lands 0.9 above the one below: a block below at y -2.6
			// puts it at -1.7.
			newest.transform.position = new Vector3(newest.transform.position.x, below.transform.position.y + 0.9f, 0);
			// Every script on it with an OnCollisionEnter method gets the contact with the block
			// below.
			newest.SendMessage("OnCollisionEnter", new Collision(below));
		}
		foreach (GameObject person in GameObject.FindGameObjectsWithTag("Person"))
		{
			// Walking people share the Person tag; only those with PersonFall fall, and each is
			// landed once.
			if (!person.GetComponent<PersonFall>() || landed.Contains(person)) continue;
			landed.Add(person);
			person.transform.position = new Vector3(person.transform.position.x, road.transform.position.y, person.transform.position.z);
			// Only y has changed, to the road's; then the road contact goes to the person's
			// scripts.
			person.SendMessage("OnCollisionEnter", new Collision(road));
		}
	}

	/// <summary>The newest block tips 40 degrees for a frame, then falls off the screen in the next.</summary>
	void Topple()
	{
		GameObject[] blocks = GameObject.FindGameObjectsWithTag("Dropped");
		// With no Dropped object shown the index is -1 and this throws.
		GameObject newest = blocks[blocks.Length - 1];
		// 40 degrees about z on top of its rotation, seen for one frame before the block is moved.
		newest.transform.Rotate(0, 0, 40);
		Host.Frame();
		// Then moved to y -5, keeping x, for a second frame.
		newest.transform.position = new Vector3(newest.transform.position.x, -5, 0);
		Host.Frame();
	}

	/// <summary>The frame, the panels shown, texts, blocks, camera, marker, fires, people, cars and toggles.</summary>
	public string Status()
	{
		// Panels in this fixed order, each only while it and its parents are active.
		var shown = new[] { gui.mainMenu, gui.optionsMenu, gui.gameGUI, gui.otherLORSADEX, gui.googlePlus, thanks }.Where(o => o.activeInHierarchy).Select(o => o.name);
		// Invariant culture keeps "." as the decimal mark whatever the machine's settings.
		return string.Format(CultureInfo.InvariantCulture,
			"[frame {0}] shown: {1} | score {2} | best {3} | blocks {4} | camera y {5:0.00} | marker x {6} | fires {7} | people {8} | cars {9} | toggles {10}",
			Host.frame, string.Join(",", shown),
			Text(gameplay.scoreVisible, gameplay.playerScoreText), Text(gameplay.highScoreVisible, gameplay.playerHighScoreText),
			GameObject.FindGameObjectsWithTag("Dropped").Length, camera.transform.position.y,
			gameplay.placementArrow.activeInHierarchy ? gameplay.placementArrow.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture) : "-",
			GameObject.FindGameObjectsWithTag("FireActive").Length, GameObject.FindGameObjectsWithTag("Person").Length, GameObject.FindGameObjectsWithTag("Car").Length,
			string.Join(" ", new[] { gui.audioButton, gui.musicButton, gui.sirenButton, gui.GPlusToggleButton, gui.adsLocationButton }.Select(t => t.sprite ? t.sprite.name : "-")));
	}

	static string Text(GameObject shown, TextMesh text)
	{
		// Score texts read "-" while their holder is hidden, whatever text they keep.
		return shown.activeInHierarchy ? text.text : "-";
	}
}
