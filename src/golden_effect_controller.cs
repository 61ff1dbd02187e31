using UnityEngine;

public class golden_effect_controller : MonoBehaviour
{
// true while the golden bullet effect plays
public static bool is_golden_bullet;
}
