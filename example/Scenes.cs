/*
 * Builds every scene in code, when the engine loads it by name. Register sets gravity and maps
 * each scene name to a builder. Engine.Load removes the objects not kept, runs the builder, and
 * only then sends Awake to the components the builder added. Each builder makes objects under the
 * names the game's scripts look up, places them with Obj, and gives them colliders, sprites and
 * clips through the other helpers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds in code the scenes that Unity would load: just the objects the scripts find by name or
/// hold in their lists. The art is blank: an atlas is its list of sprite names.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sound finds its AudioSource by clip name, so each name here becomes one source on ManSound
	/// in Splash; a name not listed has no source there.
	/// </summary>
	static readonly string[] Sounds = { "start", "scebg", "button", "DinoOpen", "starteat", "eat1", "eat2", "eat3", "EatOver", "DinoMf",
		"DinoDis", "DinoEatW", "fat", "DinoDizzy2", "DinoTap", "happy1", "happy2", "FoodDis", "fall2", "LevelCompelte", "star", "ShotPs" };

	public static void Register()
	{
		Physics.gravity = new Vector3(0, -980, 0);
		Engine.Register("splash", Splash);
		Engine.Register("start", StartMenu);
		Engine.Register("biglevel", BigLevel);
		Engine.Register("smalllevel", SmallLevel);
		Engine.Register("intro", Intro);
		// The scene named "level" is the results screen built by Results; the playable levels are
		// the 36 names registered below.
		Engine.Register("level", Results);
		// map + "-" + level gives "1-1" to "3-12", the same form as ManageData's LevelName, and
		// all 36 share the one Level layout.
		for (int map = 1; map <= 3; map++)
			for (int level = 1; level <= 12; level++)
				Engine.Register(map + "-" + level, Level);
	}

	/// <summary>
	/// Positions are offsets from the screen centre: Program taps an object at its position plus
	/// half the screen size. A parent takes its children with it when it is removed or set by
	/// SetActiveRecursively, but not when it moves: a child's position stays as given.
	/// </summary>
	static GameObject Obj(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Every scene gets this camera with a SplashScreen, so a script added to it later, such as
	/// BigLevel, finds the fade with GetComponent on its own object.
	/// </summary>
	static GameObject Cam()
	{
		GameObject go = Obj("Main Camera", 0, 0);
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		go.AddComponent<SplashScreen>();
		return go;
	}

	static BoxCollider Box(GameObject go, float w, float h, bool clickable = true)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 1);
		// Layer 8 is the one the mask 256 (1 << 8) lets through in Click's and LevelMan's
		// raycasts; clickable false puts the collider on layer 0, where those raycasts miss it, as
		// with the dino's trigger zones and the plate.
		go.layer = clickable ? 8 : 0;
		return box;
	}

	static exSprite Sprite(GameObject go, exAtlas atlas, string shown)
	{
		exSprite sprite = go.AddComponent<exSprite>();
		sprite.atlas = atlas;
		sprite.index = atlas.GetIndexByName(shown);
		return sprite;
	}

	// A clip of the named frames, 0.1 s each; each event is a method name sent at the end of a frame
	// (1-based), so "AnimalOver" at the last frame ends the clip.
	static exSpriteAnimClip Clip(string name, exAtlas atlas, string[] frames, params (int, string)[] events)
	{
		exSpriteAnimClip clip = new exSpriteAnimClip { name = name };
		foreach (string frame in frames)
			clip.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = atlas, index = atlas.GetIndexByName(frame) });
		foreach ((int frame, string method) in events)
			clip.eventInfos.Add(new exSpriteAnimClip.EventInfo { time = frame * clip.frameLength, methodName = method });
		return clip;
	}

	static exSpriteAnimation Anim(GameObject go, exAtlas atlas, params exSpriteAnimClip[] clips)
	{
		// The sprite starts on the atlas's first name, not the clip's first frame; clips must not
		// be empty, and the first one becomes the default.
		Sprite(go, atlas, atlas.elements[0]);
		exSpriteAnimation anim = go.AddComponent<exSpriteAnimation>();
		anim.animations.AddRange(clips);
		anim.defaultAnimation = clips[0];
		return anim;
	}

	static string[] Names(string prefix, int count)
	{
		// Names("nums4_", 10) gives nums4_0 to nums4_9; a count of 0 gives an empty array.
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
			names[i] = prefix + i;
		return names;
	}

	static string[] Join(params object[] parts)
	{
		List<string> names = new List<string>();
		foreach (object part in parts)
		{
			// Each part is a name or a string array, flattened in order: Join(Names("food1_", 3),
			// "food1") gives food1_0, food1_1, food1_2, food1. Any other type fails at the cast.
			if (part is string name)
				names.Add(name);
			else
				names.AddRange((string[])part);
		}
		return names.ToArray();
	}

	static void Splash()
	{
		GameObject cam = Cam();
		cam.AddComponent<TestCama>();
		// MapData and ManSound are made only here; ManageData and Sound mark them
		// DontDestroyOnLoad in Awake, so they survive every later load, and the other scenes'
		// scripts find them by name.
		Obj("MapData", 0, 0).AddComponent<ManageData>();
		GameObject sound = Obj("ManSound", 0, 0);
		sound.AddComponent<Sound>();
		foreach (string name in Sounds)
			sound.AddComponent<AudioSource>().clip = new AudioClip { name = name };
	}

	static void StartMenu()
	{
		exAtlas atlas = new exAtlas(Join("m_btn_playgame_up", "m_btn_moregame_up", "m_btn_exit_up", "m_btn_BGM_up", "m_btn_BGM_down",
			"m_btn_soundeffect_up", "m_btn_soundeffect_down", "m_btn_help", Names("nums4_", 10), Names("intro", 4), Names("tips", 2),
			Names("food1_", 3), "food1", Names("food2_", 3), "food2", Names("food3_", 3), "food3"));
		Cam().AddComponent<global::StartMenu>();
		GameObject intro = Obj("StartIntro", 0, 0);
		intro.AddComponent<StartIntro>();
		foreach (string name in new[] { "DinoIntro", "FoodIntro", "GrassIntro", "HandIntro" })
			Anim(Obj(name, 0, 0, intro), atlas, Clip(name, atlas, Names("intro", 4)));
		GameObject food = Obj("FoodAnim", 0, -60);
		Box(food, 120, 120);
		Anim(food, atlas, Clip("swim1", atlas, Join(Names("food1_", 3), "food1")), Clip("swim2", atlas, Join(Names("food2_", 3), "food2")),
			Clip("swim3", atlas, Join(Names("food3_", 3), "food3")));
		food.AddComponent<FoodClick>();
		Anim(Obj("FoodTips", 60, -120), atlas, Clip("tips", atlas, Names("tips", 2)));
		for (int i = 1; i <= 3; i++)
			Sprite(Obj("StarNum" + i, 120 + 30 * i, 380), atlas, "nums4_0");
		Sprite(Obj("SoundButton", -180, -380), atlas, "m_btn_BGM_up");
		Sprite(Obj("MusicButton", -90, -380), atlas, "m_btn_soundeffect_up");
		Sprite(Obj("HelpButton", 180, -380), atlas, "m_btn_help");
		foreach (string name in new[] { "SoundButton", "MusicButton", "HelpButton" })
			Box(GameObject.Find(name), 70, 70);
		string[,] buttons = { { "PlayGame", "boxplay", "m_btn_playgame_up" }, { "MoreGame", "BoxMore", "m_btn_moregame_up" }, { "ExitButton", "BoxExit", "m_btn_exit_up" } };
		for (int i = 0; i < 3; i++)
		{
			// Each menu button is two objects at one spot: the sprite (PlayGame at y -170,
			// MoreGame -240, ExitButton -310) and a separate collider object (boxplay, BoxMore,
			// BoxExit), which is what a tap hits.
			Sprite(Obj(buttons[i, 0], 0, -170 - 70 * i), atlas, buttons[i, 2]);
			Box(Obj(buttons[i, 1], 0, -170 - 70 * i), 200, 60);
		}
	}

	static void BigLevel()
	{
		exAtlas atlas = new exAtlas("ms_btn_back_up");
		Cam().AddComponent<global::BigLevel>();
		Obj("RecvClick", 0, 0).AddComponent<RecvTouch>();
		for (int i = 0; i < 3; i++)
		{
			// Maps stand 400 apart at x 0, 400 and 800, the default MapSpace; BigLevel.Start then
			// shifts them by the current map.
			GameObject map = Obj("Map" + (i + 1), 400 * i, 0);
			map.AddComponent<Renderer>();
			Box(map, 360, 600);
			UnLockMap unlock = map.AddComponent<UnLockMap>();
			unlock.MapIndex = i;
			unlock.txtMap = new Texture { name = "map" + (i + 1) };
		}
		Obj("Lock2", 400, 0).AddComponent<Renderer>();
		Obj("Lock3", 800, 0).AddComponent<Renderer>();
		BackButton(atlas);
	}

	// The same back button on the map select and the level select.
	static GameObject BackButton(exAtlas atlas)
	{
		GameObject back = Obj("BackButton", -180, -380);
		Sprite(back, atlas, "ms_btn_back_up");
		Box(back, 80, 60);
		return back;
	}

	static void SmallLevel()
	{
		exAtlas atlas = new exAtlas(Join("ms_level_normal", "ms_level_click", "ms_level_lock", Names("ms_star", 4), Names("lock", 3),
			"ms_btn_back_up", "ms_btn_back_down"));
		Cam();
		Obj("RecvClick", 0, 0).AddComponent<RecvTouch>();
		for (int i = 0; i < 12; i++)
		{
			// Four columns 100 apart and three rows 130 apart: level i = 5 lands at x -150 + 100 *
			// 1 = -50, y 200 - 130 * 1 = 70.
			GameObject tile = Obj("Level" + (i + 1), -150 + 100 * (i % 4), 200 - 130 * (i / 4));
			Sprite(tile, atlas, "ms_level_lock");
			Box(tile, 80, 80);
			Sprite(Obj("LevelRank", tile.transform.position.x, tile.transform.position.y - 30, tile), atlas, "ms_star0");
			Anim(Obj("LockAnimal", tile.transform.position.x, tile.transform.position.y, tile), atlas, Clip("lock", atlas, Names("lock", 3)));
			LevelCheck check = tile.AddComponent<LevelCheck>();
			check.NormalName = "ms_level_normal";
			check.ClickName = "ms_level_click";
			check.LockName = "ms_level_lock";
			check.level = i;
			check.starName = Names("ms_star", 4);
		}
		BackButton(atlas).AddComponent<LevelBack>();
	}

	static void Intro()
	{
		exAtlas atlas = new exAtlas("com_btn_next_up", "com_btn_next_down", "com_btn_skip_up", "com_btn_skip_down");
		Cam().AddComponent<global::Intro>();
		Obj("ManBg", 0, 0);
		Sprite(Obj("ButtonNext", 150, -370), atlas, "com_btn_next_up");
		Sprite(Obj("ButtonSkip", -150, -370), atlas, "com_btn_skip_up");
		Box(GameObject.Find("ButtonNext"), 120, 60);
		Box(GameObject.Find("ButtonSkip"), 120, 60);
	}

	static void Results()
	{
		exAtlas atlas = new exAtlas(Join("lcf_panel_win", "lcf_panel_failed", "lcf_btn_retry_up", "lcf_btn_retry_down", "lcf_btn_next_up",
			"lcf_btn_next_down", "lcf_btn_menu_up", "lcf_btn_menu_down", Names("star", 3), Names("nums1_", 10), Names("nums2_", 10)));
		GameObject cam = Cam();
		// Level and LevelMan both go on the camera: LevelMan casts its ray through the camera on
		// its own object and fetches Level with GetComponent.
		cam.AddComponent<Level>().bomb = Engine.Prefab("bomb");
		cam.AddComponent<LevelMan>();
		for (int i = 1; i <= 3; i++)
			Anim(Obj("LevStar" + i, -120 + 60 * i, 250, cam), atlas, Clip("star", atlas, Names("star", 3), (3, "starover")));
		Sprite(Obj("LevPanel", 0, 0), atlas, "lcf_panel_win");
		Sprite(Obj("LevNum1", -20, 330), atlas, "nums1_0");
		Sprite(Obj("LevNum2", 0, 330), atlas, "nums1_1");
		Sprite(Obj("LevMNum", -60, 330), atlas, "nums1_1");
		for (int i = 1; i <= 4; i++)
		{
			Sprite(Obj("LevBNum" + i, 20 * i, 100), atlas, "nums2_0");
			Sprite(Obj("LevSNum" + i, 20 * i, 50), atlas, "nums2_0");
		}
		// Retry and Next side by side, Menu below: a failed run centres Retry clear of Menu.
		string[,] buttons = { { "RetryButton", "lcf_btn_retry_up" }, { "LevMenu", "lcf_btn_menu_up" }, { "NextButton", "lcf_btn_next_up" } };
		for (int i = 0; i < 3; i++)
		{
			// i 0 gives RetryButton at (-80, -250), i 1 LevMenu at (0, -360), i 2 NextButton at
			// (80, -250).
			GameObject button = Obj(buttons[i, 0], i == 1 ? 0 : (i - 1) * 80, i == 1 ? -360 : -250);
			Sprite(button, atlas, buttons[i, 1]);
			Box(button, 100, 80);
		}
		Obj("bg", 0, 0);
		foreach (string name in new[] { "Particle System Left", "Particle System Right B2", "Particle System Right B1", "Particle System Right B21" })
			Obj(name, 0, 0).AddComponent<ParticleEmitter>();
		GameObject panel = Obj("RatePanel", 0, 0);
		Box(Obj("RateButton", -100, -60, panel), 120, 60);
		Box(Obj("LaterButton", 100, -60, panel), 120, 60);
	}

	static Rigidbody Body(GameObject go, RigidbodyConstraints constraints)
	{
		// A collider already there is kept: the plate's 80 by 20 box on layer 0 stays, while the
		// foods, the wheel and the stone get a clickable 40 by 40 one.
		if (go.GetComponent(typeof(BoxCollider)) == null)
			Box(go, 40, 40);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.constraints = constraints;
		return body;
	}

	static void Releases(GameObject go, int mesid)
	{
		// Fills the first slot of FoodScr's two arrays with the object itself and its message id:
		// 1 for Food1, Wheel and Stone, 2 for Food2.
		FoodScr scr = go.AddComponent<FoodScr>();
		scr.SrcOjbArray[0] = go;
		scr.MesidArray[0] = mesid;
	}

	// One layout serves every level: a food held over the mouth with the wheel between, a food on a
	// joint over the plate enemy, and a stone at the side.
	static void Level()
	{
		exAtlas atlas = new exAtlas(Join("food1", "food2", "food3", Names("dino", 8), Names("plate", 10), Names("avoid", 2)));
		GameObject cam = Cam();
		cam.AddComponent<Click>();
		cam.AddComponent<EnemyIntro>();
		string[] frames = Names("dino", 8);
		GameObject dino = Obj("Dino", 0, -300);
		Box(dino, 100, 100);
		// Ten clips share the same eight dino frames and differ only in their events; "stand",
		// listed first, is the default, and every clip sends "AnimalOver" at frame 8.
		Anim(dino, atlas, Clip("stand", atlas, frames, (8, "AnimalOver")),
			Clip("disapoint", atlas, frames, (4, "DinoDis"), (8, "AnimalOver")),
			Clip("dizzy1", atlas, frames, (2, "DinoDizzy"), (6, "DinoDizzyOver"), (8, "AnimalOver")),
			Clip("dizzy2", atlas, frames, (4, "DinoDizzy2"), (8, "AnimalOver")),
			Clip("eating", atlas, frames, (2, "StartEat"), (3, "Eat1"), (4, "Eat2"), (5, "Eat3"), (7, "EatOver"), (8, "AnimalOver")),
			Clip("happy", atlas, frames, (2, "DinoHappy1"), (6, "DinoFat"), (8, "AnimalOver")),
			Clip("happy2", atlas, frames, (4, "DinoHappy2"), (8, "AnimalOver")),
			Clip("openmouth", atlas, frames, (2, "StartOpen"), (8, "AnimalOver")),
			Clip("tap", atlas, frames, (2, "DinoTap"), (8, "AnimalOver")),
			Clip("unwell", atlas, frames, (2, "DinoUnwell"), (8, "AnimalOver")));
		Dino di = dino.AddComponent<Dino>();
		di.RecvOjbArray[0] = dino;
		di.RecvMesidArray[0] = 100;
		foreach (string name in new[] { "Open", "Eat" })
		{
			// Open is a 120 wide trigger at y -50 and Eat a 100 wide one at y -200, both on layer
			// 0, so the click raycasts miss them.
			GameObject zone = Obj(name, 0, name == "Open" ? -50 : -200);
			Box(zone, name == "Open" ? 120 : 100, 40, false).isTrigger = true;
			zone.AddComponent<DinoTrigger>();
		}
		// Food1, Wheel, Stone and PlateEnemy are children of PhiMan and frozen in place; Food2 is
		// not under PhiMan, has no constraints and holds a FixedJoint.
		GameObject phi = Obj("PhiMan", 0, 0);
		GameObject food1 = Obj("Food1", 0, 100, phi);
		Body(food1, RigidbodyConstraints.FreezeAll);
		Releases(food1, 1);
		GameObject wheel = Obj("Wheel", 0, -110, phi);
		Body(wheel, RigidbodyConstraints.FreezeAll);
		Releases(wheel, 1);
		wheel.AddComponent<WheelCollider>();
		wheel.AddComponent<WheelControl>();
		GameObject stone = Obj("Stone", -150, 150, phi);
		Body(stone, RigidbodyConstraints.FreezeAll);
		Releases(stone, 1);
		GameObject plate = Obj("PlateEnemy", 150, -300, phi);
		Box(plate, 80, 20, false);
		Body(plate, RigidbodyConstraints.FreezeAll);
		Anim(plate, atlas, Clip("attack", atlas, Names("plate", 10), (10, "AttackOver"))).playAutomatically = true;
		plate.AddComponent<Enemy>().particle = Engine.Prefab("particle");
		GameObject food2 = Obj("Food2", 150, 0);
		Body(food2, RigidbodyConstraints.None);
		food2.AddComponent<FixedJoint>();
		Releases(food2, 2);
		foreach (GameObject food in new[] { food1, food2 })
		{
			Sprite(food, atlas, "food1");
			food.AddComponent<FoodOver>();
			di.FoodList.Add(new Dino.FoodStruct { Food = food });
		}
		Anim(Obj("AvoidIntro", 0, 200), atlas, Clip("avoid", atlas, Names("avoid", 2)));
		Obj("Border", 0, 0).AddComponent<DrawBorder>();
	}
}
