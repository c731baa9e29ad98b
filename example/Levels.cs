/*
 * Register puts one builder per level number into Engine.levels, and Engine.LoadLevel later calls
 * the builder to create that level's objects. Each builder creates GameObjects through Make and
 * its wrappers (Trigger, Animated, Label), adds the game's script components and fills their
 * fields with other built objects, clips and textures. Objects meant as templates, such as
 * effects, lands, the spark, the pooled crystal and the IDNET object, are marked with MakePrefab
 * once fully built. Game's order matters: the effects array is built before the lands, which index
 * it, and the pooled crystal before the pool that holds it.
 */
using UnityEngine;

/// <summary>
/// Does what Unity's scene files did: builds each level's objects with the game's scripts and
/// their inspector fields. Art and sound are blank placeholders that only have names.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Must run before the first Engine.LoadLevel, which looks the level number up in this
	/// dictionary.
	/// </summary>
	public static void Register()
	{
		Engine.levels[0] = Splash;
		Engine.levels[1] = Menu;
		Engine.levels[2] = Game;
	}

	/// <summary>
	/// z is applied as a local position only when there is a parent, so root objects keep their
	/// default position. SetActive runs last, so an inactive object is fully built, tag and parent
	/// included, before it is switched off.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float z = 0, bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(0, 0, z);
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A bare Collider plus a tag is what Commands.Meet looks for when the host types touch with
	/// that tag.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, string tag, float z = 0)
	{
		GameObject go = Make(name, parent, tag, z);
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>
	/// The clip carries only a name; AudioSource.played records clip.name, and that name is what
	/// show prints.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	/// <summary>
	/// Clips("jump") gives two clips named jump1 and jump2.
	/// </summary>
	static AudioClip[] Clips(string name) { return new[] { Clip(name + "1"), Clip(name + "2") }; }

	/// <summary>
	/// clip becomes the Animation's default clip, the one a plain Play() starts.
	/// </summary>
	static GameObject Animated(string name, GameObject parent = null, string tag = "Untagged", string clip = "Default", bool active = true)
	{
		GameObject go = Make(name, parent, tag, 0, active);
		go.AddComponent<Animation>().clip = clip;
		return go;
	}

	/// <summary>
	/// An animated label is an ordinary label whose object also has an Animation with the "Default"
	/// clip.
	/// </summary>
	static UILabel Label(string name, GameObject parent = null, bool animated = false)
	{
		GameObject go = animated ? Animated(name, parent) : Make(name, parent);
		return go.AddComponent<UILabel>();
	}

	static void Splash()
	{
		// SplashScreen drives this colour tween through its uiFade field.
		var fade = Make("Fade").AddComponent<TweenColor>();
		Make("SplashScreen").AddComponent<SplashScreen>().uiFade = fade;
	}

	static void Menu()
	{
		var fade = Make("Fade").AddComponent<TweenColor>();
		// The menu character is tagged character and idles on clip idle1; MainMenu reaches it
		// through its character field.
		GameObject gladba = Animated("Gladba", null, "character", "idle1");
		var idle = gladba.AddComponent<GladbaMainmeu>();
		idle.yell1 = Clip("yell1");
		idle.yell2 = Clip("yell2");
		idle.goom = Clip("goom");
		var menu = Make("MainMenu").AddComponent<MainMenu>();
		menu.character = gladba;
		menu.fadeUI = fade;
		menu.muteButton = Make("MuteButton");
		menu.unMuteButton = Make("UnMuteButton");
		menu.onlineSaveScreen = Make("OnlineSaveScreen");
		menu.soundWrar = Clip("wrar");
		GameObject music = Make("Music");
		music.AddComponent<AudioSource>().clip = Clip("menuMusic");
		// SoundFile is given the Music object's own AudioSource, added on the line before, as its
		// clip field.
		music.AddComponent<SoundFile>().clip = music.GetComponent<AudioSource>();
		Make("MyFacebook").AddComponent<MyFacebook>();
		Make("GameCenter").AddComponent<GameCenter>();
	}

	/// <summary>An effect that plays its clip and removes itself when the clip ends.</summary>
	static GameObject Effect(string name)
	{
		// Root-level and active; PlayAnimationByTiming gets 0.1 s and DestroyOnLastFrameAnimation
		// gets 1.
		GameObject effect = Animated(name);
		effect.AddComponent<PlayAnimationByTiming>().timingSeconds = 0.1f;
		effect.AddComponent<DestroyOnLastFrameAnimation>().deleteOnTime = 1;
		effect.MakePrefab();
		return effect;
	}

	static GameObject Crystal(GameObject parent)
	{
		// With a null parent, as for the pooled crystal, the crystal is a root object and the z
		// offset is ignored.
		GameObject crystal = Trigger("Crystal", parent, "Crystal");
		crystal.AddComponent<Crystal>().hitSound = Clip("crystal");
		crystal.AddComponent<RotateMe>()._x = true;
		return crystal;
	}

	/// <summary>A piece of track with every kind of object the player can meet. corner is the
	/// tag of its corner trigger, or null on straight land.</summary>
	static GameObject Land(string name, string corner, GameObject[] effects, bool tutorial = false)
	{
		// Children sit at increasing local z from the land's origin: tutorial hints at 5–15,
		// obstacles at 20–80, crystals at 30, power-ups at 40–50, barricades at 55, gaps at 60–70,
		// the corner at 95, Ending at 100 and PointRegistry at 110.
		GameObject land = Make(name);
		land.AddComponent<PlaceControll>();
		Trigger("Ending", land, "Ending", 100);
		Make("PointRegistry", land, "PointRegistry", 110);
		if (tutorial)
		{
			foreach (string hint in new[] { "Up", "Down", "Left", "Right", "Keys" })
				Trigger("Tutorial" + hint, land, "tutorial" + hint, 5);
			Trigger("Log", land, "gObs", 10);
			Trigger("Bar", land, "uObs", 15);
		}
		// Four obstacles alternate tags: 1 and 3 are gObs, 2 and 4 are uObs, and obsNum holds 1 to
		// 4.
		for (int i = 1; i <= 4; i++)
			Trigger("Obstacle" + i, land, i % 2 == 1 ? "gObs" : "uObs", 20 * i).AddComponent<Obstacles>().obsNum = i;
		GameObject holder = Make("CrystalHolder", land, "Untagged", 30);
		holder.AddComponent<CrystalHolder>();
		// All three crystals sit at the holder's own position, since Crystal passes no z.
		for (int i = 0; i < 3; i++) Crystal(holder);
		GameObject magnet = Trigger("Magnet", land, "magnet", 40);
		// The indexes follow the order of Game's effects array: 0 magnet, 1 multiplier, 2 speed
		// up.
		magnet.AddComponent<P_Magnet>().effect = effects[0];
		magnet.AddComponent<levitate>();
		Trigger("Multiplier", land, "multiplier", 45).AddComponent<P_Multi>().effects = effects[1];
		Trigger("SpeedUp", land, "speedUp", 50).AddComponent<P_SpeedUp>().effects = effects[2];
		foreach (string side in new[] { "Left", "Right", "Front" })
			Trigger("Baricade" + side, land, "baricade" + side, 55).AddComponent<Baricade>();
		Trigger("Gap", land, "fallGround", 60);
		Trigger("GapRight", land, "fallGroundRight", 65);
		Trigger("GapLeft", land, "fallGroundLeft", 70);
		GameObject variants = Make("Variants", land, "Untagged", 75);
		// Rock and Beam are triggers at the Variants origin with the two obstacle tags, given to
		// ObstacleAppearance as its obstacle array.
		variants.AddComponent<ObstacleAppearance>().obstacle = new[] { Trigger("Rock", variants, "gObs"), Trigger("Beam", variants, "uObs") };
		Make("Tree", land, "Untagged", 80).AddComponent<RandomAppearance>().rnd = 2;
		Make("Bush", land, "Untagged", 85).AddComponent<RandomActivate>().randomRange = 2;
		if (corner != null)
		{
			Trigger("Corner", land, corner, 95);
			// A corner tag other than "leftCorner" gets pinRight, and both triggers share z 95.
			Trigger("Pin", land, corner == "leftCorner" ? "pinLeft" : "pinRight", 95);
		}
		land.MakePrefab();
		return land;
	}

	/// <summary>The IDNET prefab that IDNET.init loads by name.</summary>
	static void IdnetPrefab()
	{
		// The GUI styles, textures, skin and font are fresh empty objects; only the textures and
		// the font get names.
		GameObject prefab = Make("IDNET");
		IDNET idnet = prefab.AddComponent<IDNET>();
		idnet.statusStyle = new GUIStyle();
		idnet.loginButStyle = new GUIStyle();
		idnet.linkStyle = new GUIStyle();
		idnet.responseStyle = new GUIStyle();
		idnet.leaderboardeStyle = new GUIStyle();
		idnet.CloseButtonTexture = new Texture2D { name = "close" };
		idnet.LoadingBar = new Texture2D { name = "loading" };
		idnet.ResponseImage = new Texture2D { name = "response" };
		idnet.IdnetSkin = new GUISkin();
		idnet.logo = new Texture2D { name = "logo" };
		idnet.Arial = new Font { name = "Arial" };
		prefab.MakePrefab();
		// Resources.Load("IDNET") looks up this dictionary, so the prefab must be registered
		// before any script loads it.
		Resources.registered["IDNET"] = prefab;
	}

	static void Game()
	{
		// Built first so the prefab exists before any script in this level can ask for it.
		IdnetPrefab();
		GameObject spark = Make("Spark");
		// Each spark object removes itself after 0.5 s through DestroyOnTimer.
		spark.AddComponent<DestroyOnTimer>().secondsOfDestruction = 0.5f;
		spark.MakePrefab();
		// The order here fixes the effects indexes Land reads.
		var effects = new[] { Effect("MagnetEffect"), Effect("MultiplierEffect"), Effect("SpeedUpEffect") };
		// A root crystal marked as a prefab; the pool below holds it with a count of 5.
		GameObject poolCrystal = Crystal(null);
		poolCrystal.MakePrefab();

		GameObject player = Make("Player", null, "Player");
		player.transform.position = new Vector3(30, 26, 40);
		// The player's own collider, together with the FrontHit and MagnetHit child triggers, is
		// what touch and leave report to other objects.
		player.AddComponent<Collider>();
		// This child, not the Player root, is tagged character, runs on clip run, and is what
		// MouseControll and UiManager.player receive.
		GameObject character = Animated("Character", player, "character", "run");
		var controll = player.AddComponent<PlayerControll>();
		controll.gladbaSizer = Animated("GladbaSizer", player);
		controll.shadow = Make("Shadow", player);
		controll.spark = spark;
		// Each sound slot holds the two numbered clips from Clips.
		controll.soundsGoliath = new SoundsGoliath
		{
			soundJump = Clips("jump"), soundHit = Clips("hit"), soundSide = Clips("side"), soundFall = Clips("fall"),
			soundSlide = Clips("slide"), soundFootStep = Clips("step"), soundSizeUp = Clips("sizeUp")
		};
		player.AddComponent<MouseControll>().character = character;
		player.AddComponent<SpeedUpHit>();
		Trigger("FrontHit", player, "frontHit");
		Trigger("MagnetHit", player, "magnetHit");

		var ui = Make("UiManager").AddComponent<UiManager>();
		ui.textMeters = Label("TextMeters");
		ui.textCrystals = Label("TextCrystals");
		ui.textHighest = Label("TextHighest");
		ui.textMultiplier = Label("TextMultiplier");
		ui.textHMultiplier = Label("TextHMultiplier");
		// A plain animated object with clip newHighScore, not a label.
		ui.textNewHighScore = Animated("NewHighScore", null, "Untagged", "newHighScore");
		ui.textMeterUpdate = Label("TextMeterUpdate", null, true);
		ui.textCrystalx10 = Label("TextCrystalx10", null, true);
		ui.textCrystalx10.text = "x10";
		// The pause screen starts inactive, and its mute buttons are children, so they are
		// inactive in the hierarchy with it.
		ui.uiPauseScreen = Make("PauseScreen", null, "Untagged", 0, false);
		ui.muteButton = Make("MuteButton", ui.uiPauseScreen);
		ui.unMuteButton = Make("UnMuteButton", ui.uiPauseScreen);
		ui.sponsorLogo = Make("SponsorLogo");
		// Anchor and screen both start inactive, and the score labels and the blink object are
		// children of the screen.
		ui.anchorparent = Make("GameOverAnchor", null, "Untagged", 0, false);
		GameObject screen = Make("GameOverScreen", ui.anchorparent, "Untagged", 0, false);
		ui.gameOverScreen = new GameOverScreen { screen = screen, TextScore = Label("TextScore", screen), TextHScore = Label("TextHScore", screen) };
		ui.textBlinkNewHighScore = Make("NewHighScoreBlink", screen);
		// The five hint objects start inactive.
		ui.tutorialUp = Make("TutorialUpHint", null, "Untagged", 0, false);
		ui.tutorialDown = Make("TutorialDownHint", null, "Untagged", 0, false);
		ui.tutorialLeft = Make("TutorialLeftHint", null, "Untagged", 0, false);
		ui.tutorialRight = Make("TutorialRightHint", null, "Untagged", 0, false);
		ui.tutorialKeys = Make("TutorialKeysHint", null, "Untagged", 0, false);
		ui.player = character;

		var sample = Make("IDNETSample").AddComponent<IDNETSampleOld>();
		sample.onlineSaveScreen = Make("OnlineSaveScreen");
		// Harang starts inactive.
		sample.harang = Make("Harang", null, "Untagged", 0, false);
		ui.idnetSample = sample;

		var generator = Make("PlaceGenerator").AddComponent<PlaceGenerator>();
		// One straight land and one land for each corner direction.
		generator.lands = new[]
		{
			new Places { land = Land("Land1", null, effects) },
			new Places { land = Land("LandLeft", "leftCorner", effects) },
			new Places { land = Land("LandRight", "rightCorner", effects) }
		};
		// The tutorial land ends in a right corner and gets the tutorial hint triggers and the
		// extra log and bar obstacles.
		generator.tutorialLand = Land("TutorialLand", "rightCorner", effects, true);
		generator.startLand = Land("StartLand", null, effects);

		// A tagged object with no components.
		Make("ObjectPool", null, "ObjectPoolingLorravel");
		Make("ObjectPoolLorravel").AddComponent<ObjectPoolLorravel>().pool = new[] { new Pool { theGameObject = poolCrystal, count = 5 } };
		Make("MySounds").AddComponent<MySounds>();
		GameObject fps = Make("FPS");
		// The FPS object carries both a GUIText and the FPS script.
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPS>();
		Make("FPSLimit").AddComponent<FPSLimit>();
	}
}
