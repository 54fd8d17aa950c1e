/*
 * Draws a connection panel with Unity's built-in Network API and logs the network events this peer
 * receives. While disconnected, OnGUI edits the address and port and can start a client or a
 * server with four slots. Once the peer type changes, the same method shows status, ping or
 * connection count, plus a Disconnect button. The other callbacks only write to the console.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MultiPlayer : MonoBehaviour
{
    public MultiPlayer()
    {
        connectToIP = "127.0.0.1";
        connectPort = 25001;
    }

    public virtual void OnGUI()
    {
        if (Network.peerType == NetworkPeerType.Disconnected)
        {

            GUILayout.Label("Connection status: Disconnected");
            connectToIP = GUILayout.TextField(connectToIP, GUILayout.MinWidth(100f));

            // The port is shown as text and parsed back into connectPort on every GUI pass,
            // starting from 25001.
            connectPort = UnityBuiltins.parseInt(GUILayout.TextField(Convert.ToString(connectPort)));
            GUILayout.BeginVertical();

            if (GUILayout.Button("Connect as client"))
            {
                // NAT punch-through is off for both joining and hosting, so peers must reach the
                // given address and port directly.
                Network.useNat = false;
                Network.Connect(connectToIP, connectPort);
            }

            if (GUILayout.Button("Start Server"))
            {
                Network.useNat = false;
                // The first argument caps incoming connections at 4, and the server listens on the
                // same connectPort field the client uses.
                Network.InitializeServer(4, connectPort);
            }

            GUILayout.EndVertical();

        }
        else
        {
            if (Network.peerType == NetworkPeerType.Connecting)
            {
                GUILayout.Label("Connection status: Connecting");
            }
            else
            {
                if (Network.peerType == NetworkPeerType.Client)
                {
                    GUILayout.Label("Connection status: Client!");
                    // On a client the connections array holds the server connection, so index 0 is
                    // the server.
                    GUILayout.Label(RuntimeServices.op_Addition("Ping to server: ", Network.GetAveragePing(Network.connections[0])));
                }
                else
                {
                    if (Network.peerType == NetworkPeerType.Server)
                    {
                        GUILayout.Label("Connection status: Server!");
                        GUILayout.Label(RuntimeServices.op_Addition("Connections: ", Extensions.get_length(Network.connections)));

                        // Guards index 0, since a server can have zero connections and
                        // connections[0] would then throw.
                        if (Network.connections.Length >= 1)
                        {
                            GUILayout.Label(RuntimeServices.op_Addition("Ping to first player: ", Network.GetAveragePing(Network.connections[0])));
                        }


                    }

                }
            }

            if (GUILayout.Button("Disconnect"))
            {
                // The argument is the timeout in milliseconds for notifying connected peers before
                // closing.
                Network.Disconnect(200);
            }

        }

    }

    public virtual void OnConnectedToServer()
    {
        Debug.Log("This CLIENT has connected to a server");
    }

    public virtual void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        Debug.Log("This SERVER OR CLIENT has disconnected from a server");
    }

    public virtual void OnFailedToConnect(NetworkConnectionError error)
    {
        Debug.Log(RuntimeServices.op_Addition("Could not connect to server: ", error));
    }

    public virtual void OnPlayerConnected(NetworkPlayer player)
    {
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Player connected from: ", player.ipAddress), ":"), player.port));
    }

    public virtual void OnServerInitialized()
    {
        Debug.Log("Server initialized and ready");
    }

    public virtual void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Player disconnected from: ", player.ipAddress), ":"), player.port));
    }

    public virtual void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
        Debug.Log(RuntimeServices.op_Addition("Could not connect to master server: ", info));
    }

    public virtual void OnNetworkInstantiate(NetworkMessageInfo info)
    {
        Debug.Log(RuntimeServices.op_Addition("New object instantiated by ", info.sender));
    }

    /// <summary>
    /// Empty handler: nothing is written to or read from the stream.
    /// </summary>
    public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
    {
    }

    public string connectToIP;

    public int connectPort;

    public virtual void Main()
    {
    }
}
