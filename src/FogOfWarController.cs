/*
 * Toggles a child fog object, which is found once at Start by a path under this object's name.
 */
using UnityEngine;

public class FogOfWarController : MonoBehaviour
{
	private GameObject fog;

	private void Start()
	{
		fog = GameObject.Find(this.name + "/FX_Fog_of_War_1");
		
	}

	public void setFogOfWar(bool active)
	{
		fog.SetActive(active);
	}
}
