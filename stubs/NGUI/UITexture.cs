// Stand-in for NGUI's UITexture (a UI library): a widget drawing a whole material/texture.
using UnityEngine;

public class UITexture : UIWidget
{
	[HideInInspector][SerializeField] Material mMat;
	[HideInInspector][SerializeField] Shader mShader;

	/// <summary>
	/// Material drawn by the widget.
	/// </summary>

	public Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	/// <summary>
	/// Shader used to draw the material.
	/// </summary>

	public Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}
}
