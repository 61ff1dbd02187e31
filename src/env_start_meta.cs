/*
 * Sets the scene's skybox, ambient light and fog once at start, choosing an index at random or
 * from a per-level table keyed by GameManager.level_no. One index selects both a skybox and a
 * colour, so ambient_color must be at least as long as skyboxes. fog_settings can later re-roll
 * the fog density within the same range.
 */
using UnityEngine;

public class env_start_meta : MonoBehaviour
{
	public Material[] skyboxes;
	public Color[] ambient_color;

	public Light direction_light;

  public int[] public_seq_array;

  private int[] seq_array;

  public int random_after_no;

	public start_effects start_effects_type;

	public enum start_effects
	{
		random,
		random_after,
		public_seq,
		seq
	}

	public fog_checker fog_value;

	public enum fog_checker
	{
		use_fog,
		no_fog
	}

	private float fog_intial_value=0.0006f;
	private float fog_final_value=0.0075f;

	void Start ()
	{
		// Random default index from 0 to skyboxes.Length - 1, which the sequence modes below may
		// replace.
		int _ind = Random.Range (0, skyboxes.Length);

		if (start_effects_type == start_effects.random)
		{
			if (skyboxes [_ind] != null)
			{
				RenderSettings.skybox = skyboxes [_ind];
			}

			RenderSettings.ambientLight = ambient_color [_ind];

			if (fog_value == fog_checker.use_fog)
			{
				RenderSettings.fogColor = ambient_color [_ind];
				// Density is picked between 0.0006 and 0.0075.
				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);

				if (GameObject.FindGameObjectWithTag ("env") != null)
				{
					bool _should_not_fog = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().should_not_fog;

					if(_should_not_fog)
					{
						// An env object flagged should_not_fog pulls density back to the low bound
						// of 0.0006.
						RenderSettings.fogDensity=fog_intial_value;
					}
				}

			}
		}
		else
		if (start_effects_type == start_effects.random_after)
		{
			// Levels up to random_after_no use the table entry when there is one; with
			// random_after_no 3, level 5 keeps the random index.
			if (GameManager.level_no <= random_after_no)
			{
				if (GameManager.level_no < public_seq_array.Length)
				{
					_ind = public_seq_array [GameManager.level_no];
				}
			}

			if (skyboxes [_ind] != null)
			{
				RenderSettings.skybox = skyboxes [_ind];
			}

			RenderSettings.ambientLight = ambient_color [_ind];

			direction_light.color = ambient_color [_ind];

			RenderSettings.fogColor = ambient_color [_ind];

			// Unlike the other modes, this one turns fog on and also tints the directional light.
			RenderSettings.fog = true;


		}
		// otherwise sequence from the given array
		else
		if (start_effects_type == start_effects.public_seq)
		{
			// if the length of the given sequence is greater than the level number we requires
			// then we picks the required sequence
			// else it picks it from the random and random makes a new sequence for us

			if (GameManager.level_no <  public_seq_array.Length)
			{
				// A -1 entry keeps the random index for that level.
				if (public_seq_array [GameManager.level_no] != -1)
				{
					_ind = public_seq_array [GameManager.level_no];
				}
			}

				if (skyboxes [_ind] != null)
				{
					RenderSettings.skybox = skyboxes [_ind];
				}
				
				RenderSettings.ambientLight = ambient_color [_ind];
				
				if (fog_value == fog_checker.use_fog)
				{
					RenderSettings.fogColor = ambient_color [_ind];
					RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);
				}

		}
	}

	public void fog_settings()
	{
		if (fog_value == fog_checker.use_fog)
		{
			RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);
		}
	}
}
