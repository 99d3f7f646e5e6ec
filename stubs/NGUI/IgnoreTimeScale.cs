// Stand-in for NGUI's IgnoreTimeScale (a UI library): the MonoBehaviour base of NGUI scripts that run on real time.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
}
