/*
 * Builds the objects of each scene as Engine loads it: Build chooses by index, and the helpers
 * make trigger stops, passengers with a short walk, and panels whose buttons carry only the
 * handler name that Program's click looks for. Each GameObject adds itself to Engine.scene when it
 * is constructed, so creation order is the order in which Find and FindWithTag see objects and in
 * which scripts get Awake, Start and Update. Gameplay makes one animation_pick_drop_lvl2, wires
 * some of its fields directly and the per-level ones by reflection, then attaches it to the car so
 * the car's trigger and collision messages reach it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of scenes 0 (splash), 1 (menu) and 2 (gameplay): just what the scripts look up and
/// their field wiring, as blank placeholders with no art. Scenes are flat, with no parents.
/// </summary>
public static class Scenes
{
	public static void Build (int n)
	{
		if (n == 0) {
			new GameObject ("SplashScript", new SplashScript ());
		} else if (n == 1) {
			Menu ();
		} else {
			// Any index other than 0 and 1 builds the gameplay scene, so scene 2 and anything
			// higher look the same.
			Gameplay ();
		}
	}

	/// <summary>
	/// Returns the same object so it can be created, switched off and wired into a field in one
	/// expression.
	/// </summary>
	static GameObject Off (GameObject g)
	{
		g.SetActive (false);
		return g;
	}

	static GameObject Stop (string name, string tag)
	{
		// The BoxCollider is what Program's enter hands to Engine.Enter. Several stops share a
		// name, so enter picks the first one still active in creation order.
		return new GameObject (name, new BoxCollider (), new MeshRenderer ()) { tag = tag };
	}

	/// <summary>A passenger waiting (or, with its mesh hidden, sitting) at a stop, with a short path to walk.</summary>
	static GameObject Passenger (string name, string tag, bool hidden)
	{
		// pathFollower's speed starts at 0, so the passenger stands still until a script sets it.
		// At speed 1 the walk from the origin to (2,0,0) takes 2 s, and the object is then
		// switched off.
		var path = new pathFollower { waypoints = new[] { new Vector3 (1, 0, 0), new Vector3 (2, 0, 0) } };
		return new GameObject (name, new Animator (), new passanger_pickDrop (), path, new SkinnedMeshRenderer { enabled = !hidden }) { tag = tag };
	}

	static GameObject Panel (string name, params string[] handlers)
	{
		// Each Button carries only a handler name and no script, so Program.Click calls that
		// method on the first active script that has it.
		return new GameObject (name, handlers.Select (h => new Button { onClick = h }).ToArray ());
	}

	static GameObject[] Levels (string name)
	{
		// Ten objects named name1 to name10, at array indexes 0 to 9.
		return Enumerable.Range (1, 10).Select (i => new GameObject (name + i)).ToArray ();
	}

	static void Menu ()
	{
		// The same levelSelection and loading objects go to both mainUI and level_selection, so
		// either script's changes show on one panel.
		var levelSelection = Panel ("LevelSelection", "level10", "backFromLevlSel");
		var loading = new GameObject ("loading");
		new GameObject ("mainUI", new mainUI {
			mainMenu = Panel ("MainMenu", "Play", "rate_us", "more_games", "share", "quit"),
			levelSelection = levelSelection,
			loading = loading,
			quitPannel = Panel ("QuitPanel", "yes", "no"),
			soundOn = Panel ("SoundOn", "sound_on"),
			soundOff = Panel ("SoundOff", "sound_on")
		});
		new GameObject ("bg_music", new AudioSource ());
		new GameObject ("click", new AudioSource ());
		new GameObject ("GameObject", new level_selection {
			loading = loading,
			level_sel = levelSelection,
			vechile_sel = new GameObject ("VehicleSelection", new Canvas { enabled = false }, new Button { onClick = "select_vehicle" }, new Button { onClick = "backFromVehicleSel" }),
			button = Enumerable.Range (1, 9).Select (i => new GameObject ("level" + i, new Button { onClick = "level" + i })).ToArray ()
		});
		new GameObject ("AdManager", new AdManager { rewarded = Off (new GameObject ("rewarded")) });
		new GameObject ("Coin_text", new Text ());
	}

	static void Gameplay ()
	{
		var map = new GameObject ("map");
		var levelFail = Off (Panel ("LevelFail", "Restart", "Main_Menu"));
		var run = new animation_pick_drop_lvl2 {
			kgfmap = map,
			level_comp = Off (new GameObject ("LevelComplete", new LevelCompleteAds (), new Button { onClick = "Next" })),
			timertext = new GameObject ("LevelComplete_coins", new Text ()).GetComponent<Text> (),
			drop_bus_stop = Stop ("droppassangercube", "DropPassanger"),
			l2drop_bus_stop = Stop ("droppassangercube", "DropPassanger"),
			l3drop_bus_stop = Stop ("droppassangercube", "DropPassanger"),
			model_in_rickshaw = new GameObject ("model_in_rickshaw"),
			model_in_rickshaw2 = new GameObject ("model_in_rickshaw2"),
			model_in_rickshaw3 = new GameObject ("model_in_rickshaw3")
		};
		// The level 1 pickup stop and its passenger are not put into any of run's fields.
		Stop ("pickpassangercube", "pickPassanger");
		Passenger ("person", "person", false);
		// For n = 7 this sets l7_checkpoint2, l7_char2, l7_checkpoint3, l7_char3 and
		// l7_dropcheckpoint. Levels 4 to 6 get no third stop. The extra passengers start off.
		for (int n = 4; n <= 10; n++) {
			Set (run, "l" + n + "_checkpoint2", Stop ("pickpassangercube_2", "pickPassanger2"));
			Set (run, "l" + n + "_char2", Off (Passenger ("l" + n + "_char2", "person", false)));
			if (n >= 7) {
				Set (run, "l" + n + "_checkpoint3", Stop ("pickpassangercube_3", "pickPassanger3"));
				Set (run, "l" + n + "_char3", Off (Passenger ("l" + n + "_char3", "person", false)));
			}
			Set (run, "l" + n + "_dropcheckpoint", Stop ("droppassangercube", "DropPassanger"));
		}
		// These passengers are created with their mesh hidden, and each one's tag equals its name.
		foreach (var tag in new[] { "personDrop", "l4personDrop", "l5personDrop" }) {
			Passenger (tag, tag, true);
		}

		// Tagged vehicle so Program's enter, leave and crash find it. run is attached here, which
		// lets Engine.Send deliver trigger and collision messages to it.
		var car = new GameObject ("rickshaw", new Rigidbody (), new RCCCarControllerV2 (), run, new carCrash_level_fail { levelFail = levelFail }) { tag = "vehicle" };
		// Set after the car exists, because run had to be built before the car.
		run.my_car = car;
		new GameObject ("Gameply_Menu", new Gameply_Menu {
			Level = Levels ("Level"),
			veh_mat = Enumerable.Range (0, 3).Select (i => new Material { name = "veh_mat" + i }).ToArray (),
			vehicle = car,
			vechile2 = new GameObject ("vechile2", new MeshRenderer { materials = new[] { new Material { name = "body" }, new Material { name = "seats" }, new Material { name = "paint" } } })
		});
		new GameObject ("passanger_in_rickshaw", new passanger_in_rickshaw { Level = Levels ("passangers") });
		// The car sits at the origin, so this camera is 30 units away; at speed 5 it reaches the
		// car after 6 s, or 300 frames.
		new GameObject ("MainCamera", new Camera (), new move_camera_towards_player { player = car }) { transform = { position = new Vector3 (0, 30, 0) } };
		foreach (var name in new[] { "RCCMainCamera", "pickStopCamera", "pickStopCamera_2", "pickStopCamera_3", "DropStopCamera" }) {
			// Of these cameras only RCCMainCamera starts enabled.
			new GameObject (name, new Camera { enabled = name == "RCCMainCamera" });
		}
		new GameObject ("filled", new Image { fillAmount = 0 });
		new GameObject ("traffic_car") { tag = "CarCrash" };

		new GameObject ("TimerScript", new TimerScript {
			timeText = new GameObject ("time", new Text ()).GetComponent<Text> (),
			levelFail = levelFail,
			map = map,
			watchvideo = Panel ("watchvideo", "skip", "watch_video"),
			video_fail = Off (new GameObject ("video_fail"))
		});
		new GameObject ("CanvasControl", new CanvasControl {
			PausePanel = Off (Panel ("PausePanel", "Resume", "Restart", "Main_Menu")),
			map = map,
			btn = new[] { Panel ("control_btn0", "changeControl"), Off (Panel ("control_btn1", "changeControl")), Off (Panel ("control_btn2", "changeControl")) }
		});
		var instructions = new InstructionPanel {
			instruction_text = new GameObject ("instruction_text", new Text ()).GetComponent<Text> (),
			ok_btn = new GameObject ("ok_btn"),
			map = map,
			carcanvas = new GameObject ("carcanvas")
		};
		// The same object goes to both fields. Its Canvas starts off, so okbtn counts as not
		// showing until a script turns the Canvas on.
		run.instructionpanel = instructions.inst_panel = new GameObject ("InstructionPanel", new Canvas { enabled = false }, instructions, new Button { onClick = "okbtn" });
	}

	static void Set (animation_pick_drop_lvl2 run, string field, GameObject value)
	{
		// GetField gives null for a name that is not a public field, so SetValue then throws while
		// the scene is being built.
		typeof (animation_pick_drop_lvl2).GetField (field).SetValue (run, value);
	}
}
