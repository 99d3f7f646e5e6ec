// Stand-in for NGUI's UISprite (a UI library): a widget showing the atlas sprite of a given name.
using UnityEngine;

public class UISprite : UIWidget
{
	[HideInInspector][SerializeField] string mSpriteName = "";

	/// <summary>
	/// Name of the sprite shown (the atlas itself is art, not kept here).
	/// </summary>

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
