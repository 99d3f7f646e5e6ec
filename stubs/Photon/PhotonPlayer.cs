// Stand-in for Photon PUN's PhotonPlayer (classic API): a player in a room, this one or the creator who stayed behind.
public class PhotonPlayer
{
	int actorID;
	string playerName;

	public PhotonPlayer(bool isLocal, int actorID, string name)
	{
		this.actorID = actorID;
		this.playerName = name;
	}

	/// <summary>The number of this player in the room; -1 outside a room.</summary>
	public int ID
	{
		get { return actorID; }
	}

	internal void SetID(int id)
	{
		actorID = id;
	}

	public string name
	{
		get { return playerName; }
		set { playerName = value; }
	}

	public bool isMasterClient
	{
		get { return PhotonNetwork.masterClient == this; }
	}

	public override string ToString()
	{
		return "#" + actorID.ToString("00") + " '" + playerName + "'";
	}
}
