// Stand-in for NGUI, the UI widgets of the scene: a sprite, a label and a button keep what the
// scripts set on them, for the host to show.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int width;
	public int height;

	/// <summary>
	/// Asks for a redraw; there is no renderer.
	/// </summary>
	public void MarkAsChanged()
	{
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}
