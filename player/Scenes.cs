/*
 * Builds every scene from code. Register gives the engine one builder per name in Names order, so
 * a scene's build index is its place in that array. Each builder creates objects with Go and Add
 * and sets by hand the links to game scripts. It then calls Fill, which uses reflection to give
 * each still-null public UnityEngine reference a placeholder. Placeholders are cached per scene in
 * made. Len, With and Off say how long placeholder arrays are, which extra components each
 * placeholder carries and which placeholders start inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the game's scenes: every script where the game has it, the links its code follows set by hand,
/// and each other public engine reference a blank placeholder named after the field that holds it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Order matters: Register pairs entry i with builds[i], so "Level1 new" is index 2, and Level
	/// receives that same number.
	/// </summary>
	public static readonly string[] Names = { "Splash", "Menu", "Level1 new", "Level2 new", "Level1", "Level4", "Level5" };
	/// <summary>
	/// Keeps a second Register call from adding every scene again.
	/// </summary>
	static bool registered;
	// Placeholders of this scene by "<Class>.<field>": instances of one class share them.
	static readonly Dictionary<string, object> made = new Dictionary<string, object>();
	// Array lengths that the code needs; the others get 4.
	static readonly Dictionary<string, int> Len = new Dictionary<string, int> {
		["Store_Manager.players"] = 7, ["Store_Manager.cash_Menu"] = 3, ["Store_Manager.health_bars_menu"] = 11,
		["Store_Manager.health_bars_Store"] = 11, ["Store_Manager.health_bars_Levels"] = 11, ["Game_Manager.health"] = 11,
		["Game_Manager.Player_Collection"] = 5, ["Game_Manager.glowControl"] = 2, ["Game_Manager.stars_on_Complete"] = 3,
		["Game_Manager.stars_on_CompleteRight"] = 3, ["plane_activator.conves"] = 5, ["plane_activator.Score"] = 5,
		["plane_activator.front_wheels"] = 6, ["plane_activator.left_wheels"] = 6, ["plane_activator.right_wheels"] = 6,
		["level5handler.racePlanes"] = 5 };
	// Components that the code gets from a placeholder besides the one its field names.
	static readonly Dictionary<string, Type[]> With = new Dictionary<string, Type[]> {
		["Store_Manager.store_dialogue"] = new[] { typeof(enablePlane) }, ["Store_Manager.Accessories_slider"] = new[] { typeof(Slider) },
		["Store_Manager.Accessories_percent"] = new[] { typeof(Text) }, ["Store_Manager.level_Accessories_percent"] = new[] { typeof(Text) },
		["Store_Manager.notEnfText"] = new[] { typeof(Text) }, ["Store_Manager.rot_cube"] = new[] { typeof(selfrotate) },
		["Game_Manager.Player_Collection"] = new[] { typeof(HeliController), typeof(collisionDetect), typeof(Rigidbody), typeof(speedometer), typeof(BoxCollider) },
		["Game_Manager.gamePlay"] = new[] { typeof(Animation) }, ["Game_Manager.scoreObj"] = new[] { typeof(Text) },
		["Game_Manager.throtle_Slider"] = new[] { typeof(Slider) }, ["Game_Manager.handle_anim"] = new[] { typeof(Image) },
		["Game_Manager.Camera_Start_anim"] = new[] { typeof(Camera), typeof(SmoothLookAt), typeof(SmoothFollow) },
		["Game_Manager.main_Camera"] = new[] { typeof(SmoothFollow) }, ["Game_Manager.segull"] = new[] { typeof(Camera) },
		["HeliController.mCameraObj"] = new[] { typeof(Camera) }, ["HeliController.cockpitCamera"] = new[] { typeof(Camera) },
		["plane_activator.Score"] = new[] { typeof(Text) },
		["level5handler.fadingImg"] = new[] { typeof(Image) }, ["level5handler.countDown"] = new[] { typeof(Text) },
		["level5handler.countDownRight"] = new[] { typeof(Text) }, ["level5handler.racePlanes"] = new[] { typeof(planeAI), typeof(BoxCollider) } };
	// Placeholders that the game shows later, so they start inactive.
	static readonly HashSet<string> Off = new HashSet<string>((
		"Game_Manager planeRecommendationText planeRecommendationTextRight segull gamePlay pauseDialogue completeDialogue failedDialogue loading health Alert stars_on_Complete stars_on_CompleteRight reviveDlg" +
		"|Store_Manager purchase2XDlg players level Purchase_life_dialogue ad_life_dialogue adlifeDlgData proceed1EnergyBar proceedfullEnergy store_dialogue alert_cash health_bars_menu health_bars_Store health_bars_Levels inapp_cash_dialogue inappcashdlgData inappcashsecongDlgdata" +
		"|Menu_Manager loading|plane_activator conves Score environment_Enable" +
		"|level1Handler level1Objs level4Objs levelComplete level4Cam missionDial level8Objs level8MissionStatement level9Objs level9MissionStatement level9Cam level9ClearObj" +
		"|level2Handler boatRescueLevel aircraftLevel raceLevel cameralevel2 levelcleareffect level7Objs" +
		"|level5handler rescueBoatText cylinder racePlanes fadingImg xbtn1 racingPlane passinginstr countDown countDownRight missionCompleteImg purplePointer" +
		"|tiltDemoScript up sideWays sideWays1|Follow_Checkpoints checkpoints")
		.Split('|').SelectMany(g => g.Split(' ').Skip(1).Select(f => g.Split(' ')[0] + "." + f)));

	public static void Register()
	{
		if (registered) return;
		registered = true;
		// Each level lambda passes its own position in this array, which Level then treats as the
		// build index.
		Action[] builds = { Splash, Menu, () => Level(2), () => Level(3), () => Level(4), () => Level(5), () => Level(6) };
		for (int i = 0; i < builds.Length; i++)
		{
			// Read into a local first: a lambda capturing builds[i] would see i after the loop has
			// ended, when it is 7 and out of range.
			Action build = builds[i];
			// Clearing the cache before each build means a scene never reuses placeholders made
			// for the scene before it.
			Engine.AddScene(Names[i], () => { made.Clear(); build(); });
		}
	}

	/// <summary>
	/// Components are added first and the active state is set last. During a scene build the engine
	/// delays Awake and OnEnable until the whole scene exists, so the order sends no early
	/// messages.
	/// </summary>
	static GameObject Go(string name, bool on = true, params Type[] comps)
	{
		var g = new GameObject(name);
		foreach (Type t in comps) g.AddComponent(t);
		g.SetActive(on);
		return g;
	}

	static T Add<T>(string name, bool on = true) where T : Component { return Go(name, on).AddComponent<T>(); }

	/// <summary>n children named "parent/i", each step further along.</summary>
	static Transform[] Kids(GameObject g, int n, Vector3 step, params Type[] comps)
	{
		var k = new Transform[n];
		for (int i = 0; i < n; i++)
		{
			// Children are named after the parent, as "path1/0", "path1/1" and so on. Child i sits
			// step*(i+1) from the parent, so with step (0,0,10) the first child is 10 ahead and
			// the 48th is 480 ahead.
			k[i] = Go(g.name + "/" + i, true, comps).transform;
			k[i].parent = g.transform;
			k[i].localPosition = step * (i + 1);
		}
		return k;
	}

	/// <summary>Fills each empty public engine reference of c (but skip) with a placeholder.</summary>
	static T Fill<T>(T c, params string[] skip) where T : Component
	{
		// Only public instance fields are seen. A field the builder has already set, or one named
		// in skip, is left alone, which is why builders assign links before calling Fill.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// For an array field, the element type decides whether it gets placeholders.
			Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			string key = c.GetType().Name + "." + f.Name;
			// Only types from UnityEngine namespaces qualify: GameObject, Transform, engine and UI
			// components, and plain engine objects. The game's own scripts have no namespace, so
			// their fields stay null unless set by hand.
			if (f.GetValue(c) != null || skip.Contains(f.Name) || !typeof(Object).IsAssignableFrom(e) || e.Namespace == null || !e.Namespace.StartsWith("UnityEngine")) continue;
			// The cache key is class plus field, so all instances of one class share the same
			// placeholders; for example, five HeliControllers share one cockpitCamera.
			if (!made.TryGetValue(key, out object v))
			{
				if (f.FieldType.IsArray)
				{
					// The length comes from Len, or 4 when Len has no entry. Elements are named
					// like "Game_Manager.health[0]", but Off and With are looked up by the field
					// key, so every element shares the same starting state and extra components.
					var a = Array.CreateInstance(e, Len.TryGetValue(key, out int n) ? n : 4);
					for (int i = 0; i < a.Length; i++) a.SetValue(Make(e, key + "[" + i + "]", key), i);
					v = a;
				}
				else v = Make(e, key, key);
				made[key] = v;
			}
			f.SetValue(c, v);
		}
		return c;
	}

	static Object Make(Type e, string name, string key)
	{
		// Engine objects that are neither a GameObject nor a component, such as a Material or
		// Texture, are only created and named. Activator needs them to have a public parameterless
		// constructor.
		if (e != typeof(GameObject) && !typeof(Component).IsAssignableFrom(e))
		{
			var o = (Object)Activator.CreateInstance(e);
			o.name = name;
			return o;
		}
		// The object starts inactive when its field key is in Off, and it carries the components
		// With lists for that key.
		GameObject g = Go(name, !Off.Contains(key), With.TryGetValue(key, out Type[] w) ? w : new Type[0]);
		// A Transform field gets the object's own transform; any other component type is added
		// after the With components.
		return e == typeof(GameObject) ? g : e == typeof(Transform) ? g.transform : g.AddComponent(e);
	}

	/// <summary>The game's sounds, each an AudioSource on a child of "PlaySound".</summary>
	static void Sound()
	{
		// Fill gives each AudioSource field its own object. Moving those objects under PlaySound
		// lets DontDestroyOnLoad, which keeps the root's whole tree, keep them as well. In later
		// scenes the new copy's Awake finds the kept instance and destroys itself along with its
		// child sources.
		PlaySound ps = Fill(Add<PlaySound>("PlaySound"));
		foreach (FieldInfo f in typeof(PlaySound).GetFields())
			if (f.GetValue(ps) is AudioSource a) a.transform.parent = ps.transform;
	}

	static void Splash()
	{
		Sound();
		// Splash needs only the sounds and the script that moves on to the menu.
		Add<moveToMenu>("moveToMenu");
	}

	static void Menu()
	{
		Sound();
		Store_Manager sm = Fill(Add<Store_Manager>("Store_Manager"));
		// Ints get no placeholder, so prices are set by hand: seven of them, the same number that
		// Len gives Store_Manager.players.
		sm.prices_Val = new[] { 0, 5000, 10000, 20000, 30000, 45000, 60000 };
		// enablePlane is a game script, which Fill leaves null, so the store dialog's link back to
		// the manager is set here.
		sm.store_dialogue.GetComponent<enablePlane>().scr = sm;
		sm.notEnfText.GetComponent<Text>().enabled = false;
		Fill(Add<Menu_Manager>("Menu_Manager"));
		MyIAPManager iap = Fill(Add<MyIAPManager>("MyIAPManager"));
		// Marking these objects as prefabs makes them templates: frames skip them and Find and
		// show don't list them, while copies made by Instantiate run normally.
		Engine.Prefab(iap.canvasPrefab);
		Engine.Prefab(iap.tryAgain);
		GameObject cam = Go("MenuCamera", true, typeof(Camera), typeof(Animation), typeof(CamController), typeof(AccelerometerCalibrator));
		cam.transform.position = new Vector3(0, 30, 0);
		// Adds four 2.5-second clips, named camera_rot_left, camera_rot_right, camera_rot_up and
		// camera_rot_down, so the camera scripts can play them by name.
		foreach (string s in new[] { "left", "right", "up", "down" }) cam.GetComponent<Animation>().AddClip("camera_rot_" + s, 2.5f);
		rotate_cam rc = cam.AddComponent<rotate_cam>();
		// Set before Fill, since an empty camera_obj would get a placeholder instead of this
		// camera.
		rc.camera_obj = cam;
		Fill(rc);
		GameObject path = Go("WaypointCam", true, typeof(WaypointCam));
		path.transform.position = new Vector3(0, 30, 50);
		// Three waypoints, at local offsets (50,0,100), (100,0,200) and (150,0,300) from the
		// path's start.
		Kids(path, 3, new Vector3(50, 0, 100));
		Go("FlyCam", true, typeof(Camera), typeof(FlyCam)).transform.position = new Vector3(0, 30, -50);
		Translate tr = Add<Translate>("Translate");
		tr.RotationSpeedY = 0.5f;
		tr.TranslationSpeedX = 0.1f;
		Fill(Add<moveTowardUI>("moveTowardUI")).transform.position = new Vector3(100, 0, 0);
		Fill(Add<terrainGen>("terrainGen"));
		// Scripts that need no links each get a bare object named after their type.
		foreach (Type t in new[] { typeof(bannerhideScript), typeof(lockRot), typeof(T4MPartSC), typeof(T4MPlantObjSC) }) Go(t.Name, true, t);
	}

	/// <summary>
	/// A level scene, by build index: 2 Level1 new (the demo), 3 Level2 new, 4 Level1 (the seagulls), 5 Level4, 6 Level5.
	/// Only the two "new" scenes hold a level handler; the others fly with their plane activator on from the start.
	/// </summary>
	static void Level(int index)
	{
		Sound();
		Game_Manager gm = Add<Game_Manager>("Game_Manager");
		// Index 2 marks the demo and index 4 the seagull level. current_Level is index - 1, so
		// "Level1 new" is 1 and Level5 is 5.
		gm.isDemo_level = index == 2;
		gm.isSegull_level = index == 4;
		gm.current_Level = index - 1;
		// Built by hand because this one object carries both the GUITexture and the
		// Aircraft_Handle script, which Fill cannot create.
		gm.joyStick = Go("Game_Manager.joyStick", false, typeof(GUITexture));
		gm.aircraftScript = gm.joyStick.AddComponent<Aircraft_Handle>();
		// player is left out, so Fill gives it no placeholder and it stays null.
		Fill(gm, "player");
		gm.squareCheckPoint.transform.position = new Vector3(0, 20, 400);
		gm.Camera_Start_anim.GetComponent<SmoothFollow>().enabled = false;
		gm.gamePlay.GetComponent<Animation>().AddClip("game_play", 1);
		gm.gamePlay.GetComponent<Animation>().AddClip("throttle_slide", 1);
		// Player_Collection has five planes, from Len, and each one already carries the With
		// components listed for it.
		foreach (GameObject p in gm.Player_Collection)
		{
			p.tag = "Player";
			HeliController h = p.GetComponent<HeliController>();
			// Every controller starts disabled, so no plane flies until one is switched on.
			h.enabled = false;
			h.isLandingGear = true;
			h.Throttle = gm.throtle_Slider.GetComponent<Slider>();
			// Fill returns the controller it filled, so its mission camera is switched off in the
			// same step. Because of the shared cache, all five planes get the same cameras.
			Fill(h).missionCompleteCamera.enabled = false;
			speedometer sp = p.GetComponent<speedometer>();
			// Each plane gets its own speed text, parented to it, so it is not shared the way
			// Fill's placeholders are.
			sp.speedText = Go(p.name + ".speedText", true, typeof(Text));
			sp.speedText.transform.parent = p.transform;
			Fill(sp).topSpeed = 200;
		}
		// Tagged so FindWithTag("gcCanvas") finds it.
		Go("gcCanvas", true, typeof(Canvas)).tag = "gcCanvas";

		// Active from the start only for index 4 and up. In scenes 2 and 3 it starts inactive and
		// is handed to the level handler as a GameObject.
		plane_activator pa = Add<plane_activator>("plane_activator", index >= 4);
		// Time-based only in Level1 (index 4) and Level5 (index 6).
		pa.isTime_Based = index == 4 || index == 6;
		// Shares the manager's array, so both scripts see the same five planes.
		pa.players = gm.Player_Collection;
		pa.isCam_switch = true;
		Fill(pa, "score_Text", "score_TextChild");
		// Each Score placeholder gets four Text children at its own spot, and the fourth child
		// gets two more: for Score[0], that is "plane_activator.Score[0]/0" to "/3", then "/3/0"
		// and "/3/1".
		foreach (GameObject s in pa.Score) Kids(Kids(s, 4, Vector3.zero, typeof(Text))[3].gameObject, 2, Vector3.zero, typeof(Text));

		// Only the race scenes, 3 and 6, get guide paths, race planes and a finish line.
		if (index == 3 || index == 6)
		{
			hoMove guide = Add<hoMove>("hoMove");
			// 48 waypoints, 10 apart along z, from 10 to 480.
			guide.waypoints = Kids(Go("path1"), 48, new Vector3(0, 0, 10));
			level5handler l5 = Add<level5handler>("level5handler");
			l5.guider1 = Add<hoMove>("level5handler.guider1");
			// The second path also climbs 5 per step, so its last waypoint is at (0,240,480).
			l5.guider1.waypoints = Kids(Go("path2"), 48, new Vector3(0, 5, 10));
			Fill(l5).boat.transform.position = new Vector3(0, 0, 1000);
			// Len sets no length for either countdown, so each has 4 elements; element i of both
			// shows the number i, from 0 to 3.
			for (int i = 0; i < 4; i++) l5.countDown[i].GetComponent<Text>().text = l5.countDownRight[i].GetComponent<Text>().text = i + "";
			// Five race planes in a row at x 20, with z at -20, -10, 0, 10 and 20.
			for (int i = 0; i < 5; i++) l5.racePlanes[i].transform.position = new Vector3(20, 0, 10 * i - 20);
			Add<planePos>("planePos").racePlanes = l5.racePlanes.Select(g => g.transform).ToArray();
			// The finish line is found by its tag.
			Go("finishLine", true, typeof(BoxCollider)).tag = "racePlaneLast";
			// Only index 3 gets the level2Handler that links the inactive activator with the race
			// handler.
			if (index == 3)
			{
				level2Handler l2 = Add<level2Handler>("level2Handler");
				l2.planeAct = pa.gameObject;
				l2.level5Script = l5;
				Fill(l2);
			}
		}
		else if (index == 2)
		{
			level1Handler l1 = Add<level1Handler>("level1Handler");
			l1.planeActiv = pa.gameObject;
			Fill(l1);
		}

		Follow_Checkpoints fc = Fill(Add<Follow_Checkpoints>("Follow_Checkpoints"));
		// Off lists the checkpoints, so all of them start inactive; only the first is switched on
		// here.
		fc.checkpoints[0].SetActive(true);
		// Three stars, numbered 1 to 3, at z 100, 200 and 300. Only the first is marked first and
		// gets a text object.
		for (int i = 1; i <= 3; i++)
		{
			destroy_this star = Go("star" + i, true, typeof(BoxCollider), typeof(SpriteRenderer)).AddComponent<destroy_this>();
			star.this_number = i;
			star.transform.position = new Vector3(0, 20, 100 * i);
			if (i == 1)
			{
				star.first = true;
				star.text = Go("destroy_this.text");
			}
		}
		GameObject next = null;
		// Built from last to first so each cylinder can link the next one: cylinder3 links null,
		// cylinder2 links cylinder3 and cylinder1 links cylinder2. Only cylinder1, at z 600,
		// starts active; the others sit at z 700 and 800.
		for (int i = 3; i >= 1; i--)
		{
			destroy_this cyl = Go("cylinder" + i, i == 1, typeof(BoxCollider)).AddComponent<destroy_this>();
			cyl.cylinder = true;
			cyl.nextCyl = next;
			cyl.transform.position = new Vector3(0, 20, 500 + 100 * i);
			next = cyl.gameObject;
		}
		// The level-clear trigger sits at z 1500, past the last cylinder.
		Fill(Go("levelClearScript", true, typeof(BoxCollider)).AddComponent<levelClearScript>()).transform.position = new Vector3(0, 0, 1500);

		Add<AccelerometerCalibrator>("AccelerometerCalibrator");
		tiltDemoScript td = Fill(Add<tiltDemoScript>("tiltDemoScript"));
		// joystick_Hand's placeholder starts with no clips, so the two clips it plays are added by
		// name.
		td.joystick_Hand.AddClip("pull up tilt anim", 1);
		td.joystick_Hand.AddClip("tilt side", 1);
		indictorDir ind = Add<indictorDir>("indictorDir");
		// Linked before Fill, so the indicator tracks the first plane and not a placeholder.
		ind.player_obj = gm.Player_Collection[0];
		Fill(ind);
		Fill(Add<animateArrow>("animateArrow"));
		Fill(Add<cameraChildScript>("cameraChildScript"));
		// Shares the manager's Aircraft_Handle, the one on the joystick object.
		Add<staring_rotation>("staring_rotation").aH = gm.aircraftScript;
		newPlaneManager np = Add<newPlaneManager>("newPlaneManager");
		// Set before Fill, so it controls the first plane's own controller.
		np.script = gm.Player_Collection[0].GetComponent<HeliController>();
		Fill(np);
		Add<destroyThis>("destroyThis");
		Fill(Add<parachuteScrip>("parachuteScrip")).transform.position = new Vector3(0, 100, 300);
		EnemyJetAI jet = Fill(Add<EnemyJetAI>("EnemyJetAI"));
		jet.UpperY = 5;
		jet.LowerX = -5;
		jet.UpperX = 5;
		jet.FixedTime = 3;
		jet.RandomTime = 2;
	}
}
