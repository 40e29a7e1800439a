/*
 * Tracks one remote endpoint for the native net layer. connect counts attempts, marks the peer as
 * connecting and asks the native side to dial its public address. connectSuccess stores the net id
 * from the connection callback and marks the peer as connected. close uses that id. ClientPeer
 * adds a private address.
 */
using UnityEngine;

public class Peer
{
	public long netId;
	public int type;
	public int retry;
	public int publicPort;

	public PeerStatus status = PeerStatus.PEER_STATUS_DISCONNECTED;
	public string publicIp = string.Empty;

	public Peer(int peerType)
	{
		type = peerType;
	}
		
	public bool connect()
	{
		// Only non-client peers are limited. With a limit of 3, calls one to three return true
		// with retry at 1 to 3. The fourth call resets retry, marks the peer disconnected and
		// returns false. Client peers retry without limit.
		if(type != PeerType.PEER_TYPE_CLIENT && retry >= GameNet.SERVER_CONNECT_RETRY_COUNT)
		{
			retry = 0;
			status = PeerStatus.PEER_STATUS_DISCONNECTED;
			return false;
		}
        retry++;
        status = PeerStatus.PEER_STATUS_CONNECTING;
        Debug.Log("connect to type: " + type + ",host:" + publicIp + ",port:" + publicPort+",retry:"+retry+"，netId:"+GameNet.netId);
		Net.connectTo(publicIp, publicPort);
		return true;
	}

	public void close(bool notify = true)
	{
		// A netId of zero means no connection was ever recorded, so nothing is closed.
		if(netId > 0)
		{
			Net.closeConnection(netId, notify);
		}
	}

	public void connectSuccess(long newPeerNetId)
	{
		netId = newPeerNetId;
        // A successful connection restarts the retry count.
        retry = 0;
		status = PeerStatus.PEER_STATUS_CONNECTED;
	}

	public bool isThisPeer(string remotePeer, int remotePort)
	{
		if(!string.IsNullOrEmpty(remotePeer) && publicPort == remotePort)
		{
			return true;
		}
		return false;
	}
}

public class ClientPeer : Peer
{
	public int privatePort;
	public string privateIp = string.Empty;

	public ClientPeer():base(PeerType.PEER_TYPE_CLIENT)
	{}
}
