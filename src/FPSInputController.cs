/*
 * Turns two on-screen touch controls into gun actions: a press on the shoot control fires, and a
 * release on the zoom control calls Zoom. Input and drawing both pause while the in-game GUI mode
 * is nonzero. Drawing also stops during the golden bullet effect or while the store is selected.
 */
using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour {
	GunHanddle gunHanddle;
	public TouchScreenVal touchShoot;
	public TouchScreenVal touchZoom;
	public Texture2D ImgButton;
	InGameGUI gui_script;
	store store_script;
	public float TouchSensMult = 0.05f;
	float rx, ry, native_width = 1280, native_height = 800;
	
	void Start()
	{
		Screen.lockCursor = false;
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		store_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<store>();
		// Scale factors against the 1280x800 layout, e.g. a 1920-wide screen gives rx = 1.5.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
	}

	void Awake()
	{
		gunHanddle = GetComponent<GunHanddle>();
	}

	private void Update()
	{
		// Any nonzero mode blocks firing and zooming.
		if (gui_script.Mode != 0)
		{
			return;
		}

		if (touchShoot.OnTouchPress() == true)
		{
			gunHanddle.Shoot();
		}

		if (touchZoom.OnTouchRelease() == true)
		{
			gunHanddle.Zoom();
		}
	}

	void OnGUI(){
		if (golden_effect_controller.is_golden_bullet) {
			return;
		}

		if (gui_script.Mode != 0) {
			return;
		}

		if (store_script.is_store_selected) {
			return;
		}

		touchShoot.Draw();
		touchZoom.Draw();
	}
}
