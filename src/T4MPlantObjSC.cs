/*
 * An empty MonoBehaviour with no members, so it adds no behavior.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour {
	
}
