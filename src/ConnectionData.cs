/*
 * Keeps one host's name, info, addresses, port and comment on a scene object that is kept alive
 * across scene loads.
 */
using UnityEngine;

/// <summary>
/// Stores some usefull information on the HostList
/// </summary>
public class ConnectionData : MonoBehaviour 
{
	public string hostName;
	public string hostInfo;
	public string[] ip;
	public int port;
	public string comment;


	void Awake()
	{
		DontDestroyOnLoad(this.transform.gameObject);
	}

	/// <summary>
	/// Overwrites all five fields in one call; the address array is stored as the same reference,
	/// not copied.
	/// </summary>
	public void saveHostData(string newHostName, string newHostInfo, string[] newIp, int newPort, string newComment)
	{
		hostName = newHostName;
		hostInfo = newHostInfo;
		ip = newIp;
		port = newPort;
		comment = newComment;
	}
}
