/*
 * Xunit tests build the example level scene, play frames through the engine stub and check the
 * game's effects through the printed GUI calls, the render settings, the spawned copies and the
 * tagged objects. Every test class derives from scene_test, whose constructor empties the scene
 * and resets the static state an earlier test may have changed. frame captures one frame's printed
 * drawing by redirecting Console output. The classes cover level start, sky and fog, the touch
 * buttons and the store links in turn.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each on a new scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class scene_test
{
	protected scene_test ()
	{
		// Clears the scene and the coroutines and resets the static settings that earlier tests
		// change: the screen size, the fog and the golden bullet flag.
		Engine.Clear ();
		Screen.width = 1280;
		Screen.height = 800;
		RenderSettings.fogDensity = 0;
		RenderSettings.fog = false;
		golden_effect_controller.is_golden_bullet = false;
	}

	// plays one frame and returns what it printed
	protected static string frame (bool click = false, params Touch[] touches)
	{
		StringWriter _out = new StringWriter ();
		Console.SetOut (_out);
		Engine.Frame (click, touches);
		return _out.ToString ();
	}

	protected static Touch touch (TouchPhase phase, float x, float y)
	{
		return new Touch { phase = phase, position = new Vector2 (x, y) };
	}

	protected static T find<T> (string tag)
	{
		// Throws NullReferenceException when no active object has the tag, since
		// FindGameObjectWithTag then gives null.
		return GameObject.FindGameObjectWithTag (tag).GetComponent<T> ();
	}

	protected static string[] copies ()
	{
		return copied.objs.Select (g => g.name + " " + g.transform.position).ToArray ();
	}
}

public class level_start_tests : scene_test
{
	[Fact]
	public void the_env_comes_at_its_point_and_enemies_at_spawn_points_in_order_skipping_unknown_ones ()
	{
		level_scene.load (3);
		// For level 3 the env copy comes at 3 * 100. level_elements {1, 2, 0} puts aa_gun at the
		// first spawn point, spawns nothing for 2 and puts soldier at the second point, so an
		// unknown entry uses up no point.
		Assert.Equal (new[] { "env_3(Clone) (300, 0, 0)", "aa_gun(Clone) (310, 0, 20)", "soldier(Clone) (290, 0, 30)" }, copies ());
	}

	[Theory]
	[InlineData (0)]
	[InlineData (31)]
	public void level_0_and_levels_beyond_env_array_play_level_1 (int level)
	{
		level_scene.load (level);
		// Both levels fall back to 1, so env_1 comes at x = 100.
		Assert.Equal (1, GameManager.level_no);
		Assert.Equal ("env_1(Clone) (100, 0, 0)", copies () [0]);
	}

	[Fact]
	public void play_it_is_spawns_nothing ()
	{
		GameObject[] _scene = level_scene.build (3);
		// Index 4 is the level object in build's order; the flag is set before activation because
		// spawning happens as the scene is activated, with no frame played.
		_scene [4].GetComponent<game_starter> ().play_it_is = true;
		foreach (GameObject _g in _scene)
			_g.SetActive (true);
		Assert.Empty (copied.objs);
	}

	[Fact]
	public void the_briefing_pauses_play_hides_the_buttons_and_draws_scaled_to_the_screen ()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		level_scene.load (3);
		string _drawn = frame ();
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (-1, find<InGameGUI> ("ingamegui").Mode);
		Assert.Null (GameObject.FindGameObjectWithTag ("gui_btns"));
		Assert.Contains ("DrawTexture 'statement_bg' at (0, 0, 1920, 1080)", _drawn);
		// The 1280 by 800 design rect (540, 100, 200, 60) scales by 1920 / 1280 = 1.5 and 1080 /
		// 800 = 1.35.
		Assert.Contains ("Label '#3' at (810, 135, 300, 81)", _drawn);
		Assert.DoesNotContain ("'shoot'", _drawn);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void a_click_or_an_ended_touch_starts_the_game_and_fire_is_permitted_a_frame_later (bool click)
	{
		level_scene.load (3);
		frame ();
		// The first frame shows the briefing; this one starts the game by a click or by a touch
		// ending at (10, 10).
		frame (click, click ? new Touch[0] : new[] { touch (TouchPhase.Ended, 10, 10) });
		InGameGUI _gui = find<InGameGUI> ("ingamegui");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, _gui.Mode);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("gui_btns"));
		// permit_to_fire stops at its first yield when started, so the flag is set only by a later
		// frame's coroutine step.
		Assert.False (_gui.is_fire_permitted);
		Assert.DoesNotContain ("statement_bg", frame ());
		Assert.True (_gui.is_fire_permitted);
	}

	[Fact]
	public void a_held_touch_does_not_start_the_game_and_two_ended_ones_start_it_once ()
	{
		level_scene.load (3);
		frame (false, touch (TouchPhase.Stationary, 10, 10));
		Assert.Equal (0, Time.timeScale);
		string _drawn = frame (false, touch (TouchPhase.Ended, 10, 10), touch (TouchPhase.Ended, 20, 20));
		// Split gives two pieces when the message appears once, so the two ended touches started
		// the game only once.
		Assert.Equal (2, _drawn.Split ("tut_manager not found").Length);
	}
}

public class sky_tests : scene_test
{
	// the level loaded, env_start_meta not started yet
	static env_start_meta load ()
	{
		level_scene.load (2);
		// Found before any frame, so env_start_meta's Start has not run and its fields can still
		// be changed.
		return find<env_start_meta> ("GameController");
	}

	[Fact]
	public void start_takes_sky_ambient_light_and_fog_from_one_pick ()
	{
		env_start_meta _meta = load ();
		frame ();
		int _ind = Array.IndexOf (_meta.skyboxes, RenderSettings.skybox);
		Assert.Equal (_meta.ambient_color [_ind], RenderSettings.ambientLight);
		Assert.Equal (_meta.ambient_color [_ind], RenderSettings.fogColor);
		Assert.InRange (RenderSettings.fogDensity, 0.0006f, 0.0075f);
	}

	[Fact]
	public void fog_settings_draws_a_new_density ()
	{
		load ().fog_settings ();
		Assert.InRange (RenderSettings.fogDensity, 0.0006f, 0.0075f);
	}

	[Fact]
	public void should_not_fog_keeps_the_lowest_density ()
	{
		load ();
		// The prefabs are inactive, so the tag finds the level's env copy; the flag is set before
		// the first frame runs Start.
		find<array_start_pos> ("env").should_not_fog = true;
		frame ();
		Assert.Equal (0.0006f, RenderSettings.fogDensity);
	}

	[Fact]
	public void random_after_takes_the_level_s_entry_colours_the_light_and_turns_fog_on ()
	{
		env_start_meta _meta = load ();
		_meta.start_effects_type = env_start_meta.start_effects.random_after;
		_meta.random_after_no = 5;
		// Level 2 reads entry [2], which is 7.
		_meta.public_seq_array = new[] { 0, 0, 7 };
		// a random pick would rarely hit entry 7
		_meta.skyboxes = new Material[1000];
		_meta.ambient_color = new Color[1000];
		_meta.ambient_color [7] = new Color (1, 0, 0);
		frame ();
		Assert.Equal (new Color (1, 0, 0), _meta.direction_light.color);
		Assert.Equal (new Color (1, 0, 0), RenderSettings.ambientLight);
		Assert.True (RenderSettings.fog);
	}

	[Fact]
	public void a_public_seq_entry_of_minus_1_keeps_the_random_pick ()
	{
		env_start_meta _meta = load ();
		_meta.start_effects_type = env_start_meta.start_effects.public_seq;
		_meta.public_seq_array = new[] { 0, 0, -1 };
		frame ();
		Assert.Contains (RenderSettings.skybox, _meta.skyboxes);
		Assert.InRange (RenderSettings.fogDensity, 0.0006f, 0.0075f);
	}
}

public class touch_button_tests : scene_test
{
	/// <summary>
	/// Touch y counts from the bottom: shoot lands at GUI y 800 - 125 = 675, inside the shoot area
	/// (1100, 600, 150, 150), and zoom at 800 - 90 = 710, inside (950, 650, 120, 120).
	/// </summary>
	static readonly Touch shoot = touch (TouchPhase.Began, 1175, 125), zoom = touch (TouchPhase.Ended, 1010, 90);

	// the level loaded and the game started by a click
	static InGameGUI play ()
	{
		level_scene.load (3);
		frame ();
		frame (true);
		return find<InGameGUI> ("ingamegui");
	}

	[Fact]
	public void a_touch_beginning_on_shoot_fires_and_one_ending_on_zoom_zooms ()
	{
		play ();
		// One more frame, so that firing is permitted.
		frame ();
		frame (false, shoot, zoom);
		Assert.Equal ("bullet(Clone) (0, 2, -5)", copies ().Last ());
		Assert.Equal (20, Camera.main.fieldOfView);
	}

	[Fact]
	public void no_fire_before_firing_is_permitted ()
	{
		play ();
		frame (false, shoot);
		// Only the env and its two enemies were copied, with no bullet.
		Assert.Equal (3, copied.objs.Count);
	}

	[Fact]
	public void fire_and_zoom_are_blocked_unless_mode_is_0 ()
	{
		play ().Mode = 1;
		frame ();
		frame (false, shoot, zoom);
		Assert.Equal (3, copied.objs.Count);
		Assert.Equal (60, Camera.main.fieldOfView);
	}

	[Fact]
	public void the_buttons_are_drawn_while_playing_and_hidden_while_the_golden_bullet_plays_or_the_store_is_open ()
	{
		play ();
		string _drawn = frame ();
		Assert.Contains ("DrawTexture 'shoot' at (1100, 600, 150, 150)", _drawn);
		Assert.Contains ("DrawTexture 'zoom' at (950, 650, 120, 120)", _drawn);
		golden_effect_controller.is_golden_bullet = true;
		Assert.DoesNotContain ("'shoot'", frame ());
		golden_effect_controller.is_golden_bullet = false;
		find<store> ("ingamegui").is_store_selected = true;
		Assert.DoesNotContain ("'shoot'", frame ());
	}
}

public class links_tests : scene_test
{
	[Theory]
	[InlineData (links.game_for.android, "https://play.google.com/store/apps/details?id=com.example.app", "https://play.google.com/store/apps/dev?id=0000000000000000000")]
	[InlineData (links.game_for.amazon, "amzn://apps/android?p=com.example.app", "amzn://apps/android?p=com.example.app&showAll=1")]
	public void the_links_follow_the_platform (links.game_for platform, string rate_us, string more_games)
	{
		GameObject _g = new GameObject ("links");
		_g.SetActive (false);
		// The object is inactive while plate_form is set, so links wakes with the platform already
		// chosen when SetActive(true) runs.
		_g.AddComponent<links> ().plate_form = platform;
		_g.SetActive (true);
		Assert.Equal (rate_us, links.rate_us_link);
		Assert.Equal (more_games, links.more_games_link);
	}
}
