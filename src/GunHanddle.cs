/*
 * Shoot copies the Bullet prefab only while the in-game GUI found in Start permits fire; Zoom
 * toggles the main camera between NormalFov and ZoomFov.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {
	public GameObject Bullet;
	public float NormalFov = 60, ZoomFov = 20;
	InGameGUI gui_script;
	bool isZoomed;

	void Start()
	{
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}

	public void Shoot()
	{
		if (gui_script.is_fire_permitted)
		{
			Instantiate(Bullet, transform.position, transform.rotation);
		}
	}

	public void Zoom()
	{
		isZoomed = !isZoomed;
		Camera.main.fieldOfView = isZoomed ? ZoomFov : NormalFov;
	}
}
