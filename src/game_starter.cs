using UnityEngine;

public class game_starter : MonoBehaviour
{
private const float WAIT_TIME = 0.01f;
private bool is_game_started;
private int level_no;
private InGameGUI gui_script;
private bool flag_is_active;
private bool once_called;
public bool play_it_is;
public GUISkin skin;
public GameObject[] prefabs_enemy_objs;
public GameObject[] env_array;
public Transform[] env_array_pos;

public Texture2D statement_bg;
public Rect statement_bgR;
public Rect state_labelR;
private float waitTimer;
public Rect typeWrighterR;
private int currentIndex;
private int counter;
private string[] mission_statements;
public Rect start_briefing_labelR;
public GUIStyle touch_to_start;
public Rect touch_to_startR;
public Rect mission_labelR;
public GameObject gui_btns;

private float native_width = 1280f;
private float native_height = 800f;
private string wholeText = "Eliminate AAA units\nThreat Analysis:\nAnti Aircraft Guns";
private string typewriterText = string.Empty;

void Awake ()
{
  // Returns before any level setup, so no scenery or enemies are spawned and level_no stays 0.
  if (play_it_is)
  {
    GameManager _g_m = Camera.main.GetComponent<GameManager> ();
    return;// to break from here only
  } // if the play_in it is
  // mission starter code

  level_no = GameManager.level_no;

  if (level_no == 0)
  {
    level_no = 1;
    GameManager.level_no = level_no;
  } // level number zero block

  // Index 0 is never used as a level. With 31 entries, levels 1 to 30 load and anything higher
  // falls back to 1.
  if ( level_no >= env_array.Length )
  { // level is greater than the array meter
    Debug.Log ( "level number is greater than what we have made" );
    level_no = 1;
    GameManager.level_no = level_no;
  } // if level number is greater than env

  GameManager.level_no = level_no;

  if (env_array [level_no] != null)
  {
    // env_array_pos must line up with env_array index for index.
    GameObject _level_env = ( GameObject ) Instantiate (env_array [level_no], env_array_pos [level_no].position, env_array_pos [level_no].rotation);

    array_start_pos _array = _level_env.GetComponent<array_start_pos> ();

    int _enemy = 0;

    // _enemy only advances on valid prefab indices, so spawn points are used in order by valid
    // entries only. Skipped entries use no point.
    foreach (int _ind in _array.level_elements)
    {
      if (_ind >= 0 && _ind < prefabs_enemy_objs.Length)
      {
        GameObject _i = ( GameObject ) Instantiate (prefabs_enemy_objs [_ind], _array.array_enemy_pos [_enemy].position,
          Quaternion.identity);

        if (_ind == 0)
        {
          // The receiver gets its spawn order number, for example 2 for the third valid enemy.
          _i.SendMessage ("my_spawn_id", _enemy);
        }

        _enemy += 1;
      }
      else
      {
        Debug.Log ("see your input regarding generation of the enemies");
      } // else
    } // for each loop
  } // if not equal to null
} // awake function

void OnEnable ()
{

  // This runs before Start, which relies on gui_script. An object tagged "ingamegui" must exist.
  gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
  gui_script.Mode = -1; // meaning pause it

  if (!is_game_started)
  {
    is_game_started = true;

    // Gameplay stays frozen until the briefing is tapped. Only the first enable pauses.
    Time.timeScale = 0.0f;
  }
} // function on enable

void Start ()
{
  gui_script.Mode = -1; // meaning pause it

  mission_statements = new string[]{ "level zero is selected", " 1",//1
    " 2",//2,
    " 3", //3
    " 4" ,//4,
    " 5", //5
    " 6", //6,
    " 7", //7
    " 8",//8,
    " 9", //9
    " 10", //10,
    " 11", //11
    " 12", //12,
    " 13", //13
    " 14",//14,
    " 15", //15
    " 16", //16,
    " 17", //17
    " 18", //18,
    " 19", //19
    " 20", //20,
    " 21", //21
    " 22", //22,
    " 23", //23
    " 24", //24,
    " 25", //25
    " 26", //26,
    " 27", //27
    " 28", //28,
    " 29", //29
    " 30" //30
  };

  flag_is_active = false;
} // function start

void Update ()
{
  if (!flag_is_active)
  {
    flag_is_active = true;

    if (gui_btns != null)
    {
      gui_btns.SetActive (false);
    }
    
  }
} // function update

void
OnGUI ()
{
  float _width_scale = Screen.width / native_width;

  float _height_scale = Screen.height / native_height;

  // Lets every rect be given in 1280x800 units. A 1920x1080 screen scales by 1.5 and 1.35.
  GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (_width_scale, _height_scale, 1f)); // so much important

  GUI.DrawTexture (new Rect (0f, 0f, native_width, native_height), statement_bg);



  if (Input.touchCount > 0 || Input.GetMouseButtonUp (0) || GUI.Button (touch_to_startR, string.Empty, touch_to_start))
  {
    if (Input.touchCount > 0)
    {
      foreach (Touch _t in Input.touches)
      {
        // Only a touch that has just ended starts the game. A touch still held does not.
        if (_t.phase == TouchPhase.Ended)
        {

          start_the_game ();

        }
      }
    }
    else
    {
      // for the editor part to play faster otherwise i have to touch for three times to start the game
      start_the_game ();
    }
  } // if any of the touch is there

  if (level_no <= mission_statements.Length)
  {
    GUI.Label (start_briefing_labelR, "#" + level_no.ToString (), skin.customStyles [1]);
  }
  else
  {
    GUI.Label (start_briefing_labelR, "level statement is not in the listing", skin.customStyles [1]);
  }

} // on Gui

void start_the_game ()
{
  // OnGUI can call this several times in one frame or across frames, so later calls are ignored.
  if (once_called)
    return;
  once_called = true;

  // game mode on
  Time.timeScale = 1;

  gui_script.Mode = 0;

  if (gui_btns != null)
  {
    gui_btns.SetActive (true);
  }

  // tut manager is to be activated
  if ( GameObject.FindGameObjectWithTag ( "tut_manager" ) )
  {
    GameObject.FindGameObjectWithTag ( "tut_manager" ).SendMessage ( "custom_start" );
  }
  else
   print ( "tut_manager not found" );

  StartCoroutine (gui_script.permit_to_fire ());

  if (GameObject.FindGameObjectWithTag ("interactive_sound") != null)
  {
    // so sound to be played

    if (Random.Range (0, 2) == 0 || level_no == 1)
    {
      GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_kill_them_all");
    }
  }

  // Stops OnGUI and Update, so the briefing disappears. The coroutine started above keeps running.
  this.enabled = false;
}
}
