using UnityEngine;

// An on-screen button: its rect in screen pixels, from the top-left as GUI draws.
[System.Serializable]
public class TouchScreenVal {
	public Rect Area;
	public Texture2D Img;

	public bool OnTouchPress()
	{
		return Touched(TouchPhase.Began);
	}

	public bool OnTouchRelease()
	{
		return Touched(TouchPhase.Ended);
	}

	bool Touched(TouchPhase phase)
	{
		foreach (Touch t in Input.touches)
		{
			// touch positions count from the bottom-left
			if (t.phase == phase && Area.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
			{
				return true;
			}
		}
		return false;
	}

	public void Draw()
	{
		GUI.DrawTexture(Area, Img);
	}
}
