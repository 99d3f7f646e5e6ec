// Stand-in for NGUI's UISlicedSprite (a UI library): a nine-sliced sprite; drawn like any sprite here.
using UnityEngine;

public class UISlicedSprite : UISprite
{
}
