/*
 * Keeps a static event that Update raises every frame while it has subscribers; Start adds a
 * handler that removes itself on its first call.
 */
using UnityEngine;

//This is just for event synchronisation where we wait
public class EventSync : MonoBehaviour {
	public delegate void ReceivedMonstersHandler();
	public static event ReceivedMonstersHandler OnReceivedMonsters;

	private ReceivedMonstersHandler ReceivedMonsterFunction;
	
	void Start () {
		ReceivedMonsterFunction = () => {
			OnReceivedMonsters -= ReceivedMonsterFunction;
		};
		OnReceivedMonsters += ReceivedMonsterFunction;
	}

	void Update () {
		if(OnReceivedMonsters != null)
		{
			OnReceivedMonsters();
		}
	}
}
