using UnityEngine;

public class GameManager : MonoBehaviour
{
// the level being played, set by the level menu before the level scene loads
public static int level_no;
}
