// Stand-in for NGUI's UIImageButton (a UI library): a button naming the sprites of its normal, hover and pressed states.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}
