// Stand-in for NGUI's UIPanel (a UI library): the object that groups and draws widgets; nothing is drawn here.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
