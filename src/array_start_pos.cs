using UnityEngine;

// on each level environment prefab
public class array_start_pos : MonoBehaviour
{
public int[] level_elements; // for each enemy, its index in game_starter.prefabs_enemy_objs
public Transform[] array_enemy_pos; // the spawn points, used in order
public bool should_not_fog;
}
