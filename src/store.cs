/*
 * Holds a flag that, when set, hides the on-screen shoot and zoom buttons.
 */
using UnityEngine;

public class store : MonoBehaviour
{
public bool is_store_selected;
}
