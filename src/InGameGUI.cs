using System.Collections;
using UnityEngine;

public class InGameGUI : MonoBehaviour
{
public int Mode; // -1 while the briefing pauses play, 0 while playing
public bool is_fire_permitted;

public IEnumerator permit_to_fire ()
{
  // one frame first, so that the tap that starts the game can't fire
  yield return null;
  is_fire_permitted = true;
}
}
