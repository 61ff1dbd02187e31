// The host's part, as Unity would play it: builds one level scene from the game's classes, as a
// scene load would, then plays one frame for each line of standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

// Notes each object copied into the scene, so that the host can list them at the end.
public class copied : MonoBehaviour
{
	/// <summary>
	/// Filled in spawn order as copies wake and emptied by build, so after a load it holds only
	/// that level's copies; a prefab never wakes, because it is never activated and Awake runs only
	/// on activation.
	/// </summary>
	public static List<GameObject> objs = new List<GameObject> ();

	void Awake ()
	{
		objs.Add (gameObject);
	}
}

public static class level_scene
{
	// inactive, as the scene holds it before it loads
	static GameObject make (string name, string tag = "Untagged")
	{
		// Deactivated before any component is added, so AddComponent does not wake components, and
		// the fields the builder sets afterwards are in place when load activates the object.
		GameObject _g = new GameObject (name) { tag = tag };
		_g.SetActive (false);
		return _g;
	}

	// a prefab is never activated: only its copies live
	static GameObject prefab (string name, string tag = "Untagged")
	{
		GameObject _g = make (name, tag);
		// Instantiate copies every component of the prefab, so each copy carries copied and adds
		// itself to objs when it wakes.
		_g.AddComponent<copied> ();
		return _g;
	}

	static Transform point (float x, float y, float z)
	{
		return new Transform { position = new Vector3 (x, y, z) };
	}

	static Texture2D blank (string name)
	{
		return new Texture2D { name = name };
	}

	// The scene's objects with their fields set, in the order they are to be activated.
	public static GameObject[] build (int level)
	{
		// Set before any object is activated, so scripts that read the level number on waking
		// already see it.
		GameManager.level_no = level;
		copied.objs.Clear ();

		GameObject _camera = make ("Main Camera", "MainCamera");
		_camera.AddComponent<Camera> ();
		_camera.AddComponent<GameManager> ();

		GameObject _gui = make ("InGameGUI", "ingamegui");
		_gui.AddComponent<InGameGUI> ();
		_gui.AddComponent<store> ();

		GameObject _light = make ("Directional Light");
		Light _sun = _light.AddComponent<Light> ();

		GameObject _level = make ("level", "GameController");
		game_starter _starter = _level.AddComponent<game_starter> ();
		_starter.skin = new GUISkin { customStyles = new[] { new GUIStyle (), new GUIStyle () } };
		_starter.statement_bg = blank ("statement_bg");
		_starter.start_briefing_labelR = new Rect (540, 100, 200, 60);
		_starter.touch_to_startR = new Rect (0, 0, 1280, 800);
		_starter.touch_to_start = new GUIStyle ();
		_starter.gui_btns = make ("gui_btns", "gui_btns");
		_starter.prefabs_enemy_objs = new[] { prefab ("soldier"), prefab ("aa_gun") };
		// Index 0 stays null and the loop fills 1 to 30, so a level number indexes its environment
		// directly.
		_starter.env_array = new GameObject[31];
		_starter.env_array_pos = new Transform[31];
		for (int _i = 1; _i < 31; _i++)
		{
			_starter.env_array [_i] = prefab ("env_" + _i, "env");
			array_start_pos _array = _starter.env_array [_i].AddComponent<array_start_pos> ();
			_array.level_elements = new[] { 1, 2, 0 }; // 2 is no enemy prefab
			// Level i's spawn points lie around its environment at x = i * 100; for level 3 they
			// are (310, 0, 20), (290, 0, 30) and (300, 0, 40).
			_array.array_enemy_pos = new[] { point (_i * 100 + 10, 0, 20), point (_i * 100 - 10, 0, 30), point (_i * 100, 0, 40) };
			_starter.env_array_pos [_i] = point (_i * 100, 0, 0);
		}

		env_start_meta _meta = _level.AddComponent<env_start_meta> ();
		// Skyboxes and ambient colours pair by index, and the sky tests check that one pick gives
		// both.
		_meta.skyboxes = new[] { new Material { name = "sky_day" }, new Material { name = "sky_dusk" }, new Material { name = "sky_night" } };
		_meta.ambient_color = new[] { new Color (1, 1, 0.9f), new Color (0.9f, 0.6f, 0.4f), new Color (0.2f, 0.2f, 0.4f) };
		_meta.direction_light = _sun;
		_level.AddComponent<links> ().plate_form = links.game_for.android;

		GameObject _player = make ("player", "Player");
		_player.transform.position = new Vector3 (0, 2, -5);
		_player.AddComponent<FPSController> ();
		_player.AddComponent<GunHanddle> ().Bullet = prefab ("bullet");
		FPSInputController _input = _player.AddComponent<FPSInputController> ();
		_input.touchShoot = new TouchScreenVal { Area = new Rect (1100, 600, 150, 150), Img = blank ("shoot") };
		_input.touchZoom = new TouchScreenVal { Area = new Rect (950, 650, 120, 120), Img = blank ("zoom") };

		// load activates these in this order, and each SetActive wakes that object's components at
		// once; FindGameObjectWithTag skips inactive objects, so an Awake cannot find an object
		// listed after its own.
		return new[] { _camera, _gui, _starter.gui_btns, _light, _level, _player };
	}

	public static void load (int level)
	{
		foreach (GameObject _g in build (level))
			_g.SetActive (true);
	}

	static void Main (string[] args)
	{
		// args[0] is the level number; a missing or non-numeric argument throws before any frame
		// is played.
		load (int.Parse (args [0]));
		string _line;
		for (int _frame = 1; (_line = Console.ReadLine ()) != null; _frame++)
		{
			Console.WriteLine ("frame " + _frame);
			// A line such as 'touch ended 1175 125' plays a frame with one touch, its phase parsed
			// ignoring case; a line that trims to 'click' plays a frame with the mouse released;
			// any other line plays a frame with no input.
			string[] _w = _line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (_w.Length == 4 && _w [0] == "touch")
				Engine.Frame (false, new Touch { phase = Enum.Parse<TouchPhase> (_w [1], true), position = new Vector2 (float.Parse (_w [2]), float.Parse (_w [3])) });
			else
				Engine.Frame (_line.Trim () == "click");
		}

		Console.WriteLine ("level " + GameManager.level_no);
		Console.WriteLine ("time scale " + Time.timeScale);
		Console.WriteLine ("field of view " + Camera.main.fieldOfView);
		Console.WriteLine ("skybox " + RenderSettings.skybox.name);
		Console.WriteLine ("ambient light " + RenderSettings.ambientLight);
		Console.WriteLine ("fog " + RenderSettings.fog + ", density " + RenderSettings.fogDensity);
		Console.WriteLine ("rate us " + links.rate_us_link);
		Console.WriteLine ("more games " + links.more_games_link);
		foreach (GameObject _g in copied.objs)
			Console.WriteLine (_g.name + " at " + _g.transform.position);
	}
}
