// Stand-in for Photon PUN's PhotonView, PhotonViewID, PhotonMessageInfo and Photon.MonoBehaviour (classic API).
using UnityEngine;

namespace Photon
{
	/// <summary>A MonoBehaviour with the photonView shortcut.</summary>
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView
		{
			get { return PhotonView.Get(this); }
		}
	}
}

/// <summary>The id of a PhotonView and the player it belongs to.</summary>
public class PhotonViewID
{
	internal readonly int id;
	internal readonly PhotonPlayer owner;

	public PhotonViewID(int id, PhotonPlayer owner)
	{
		this.id = id;
		this.owner = owner;
	}

	public override string ToString()
	{
		return "ViewID " + id + " (owner " + owner + ")";
	}
}

public class PhotonMessageInfo
{
	public readonly PhotonPlayer sender;

	internal PhotonMessageInfo(PhotonPlayer sender)
	{
		this.sender = sender;
	}
}

public class PhotonView : Photon.MonoBehaviour
{
	PhotonViewID id;

	public PhotonViewID viewID
	{
		get { return id; }
		set { id = value; }
	}

	public static PhotonView Get(Component component)
	{
		return component.GetComponent<PhotonView>();
	}

	public static PhotonView Get(GameObject gameObj)
	{
		return gameObj.GetComponent<PhotonView>();
	}

	/// <summary>See PhotonNetwork.RPC: runs here for All, AllBuffered, and MasterClient while this peer is master.</summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		PhotonNetwork.RPC(this, methodName, target, parameters);
	}
}
