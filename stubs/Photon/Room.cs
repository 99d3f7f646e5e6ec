// Stand-in for Photon PUN's RoomInfo and Room (classic API): the rooms that this process made, held in memory.
using System.Collections.Generic;

/// <summary>A room as the room list shows it.</summary>
public class RoomInfo
{
	internal string roomName;
	internal int roomMaxPlayers;
	internal bool roomOpen = true;
	internal bool roomVisible = true;
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal PhotonPlayer master;
	internal bool offline;
	int lastActor;

	public string name { get { return roomName; } }
	/// <summary>0 means no limit.</summary>
	public int maxPlayers { get { return roomMaxPlayers; } }
	public bool open { get { return roomOpen; } }
	public bool visible { get { return roomVisible; } }

	internal int NextActor()
	{
		return ++lastActor;
	}

	public override string ToString()
	{
		return "Room: '" + roomName + "' " + players.Count + "/" + roomMaxPlayers + (roomOpen ? "" : " closed") + (roomVisible ? "" : " hidden");
	}
}

/// <summary>The room this peer is in (PhotonNetwork.room); the room list holds these same objects.</summary>
public class Room : RoomInfo
{
	internal Room(string name, bool isVisible, bool isOpen, int maxPlayers)
	{
		roomName = name;
		roomVisible = isVisible;
		roomOpen = isOpen;
		roomMaxPlayers = maxPlayers;
	}
}
