// Stand-in for the Unity engine's legacy networking, in-process: servers and clients are peers of
// this one run. Each object runs as the peer its root's networkPeer names (0 by default), so one run
// can hold a host and a joiner. InitializeServer registers a server on a port; Connect to this
// machine's address and a port with a server joins it at the end of the frame; with no server there
// the peer gets OnFailedToConnect. networkView.RPC calls the [RPC] method on the local object.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }

	public enum NetworkConnectionError
	{
		NoError = 0, CreateSocketOrThreadFailure = -2, AlreadyConnectedToAnotherServer = -1, ConnectionFailed = 15
	}

	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

	public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }

	public struct NetworkPlayer
	{
		internal int peer;
		public string ipAddress;
		public int port;
		public override string ToString() { return peer.ToString(); }
	}

	public struct NetworkMessageInfo
	{
		public NetworkPlayer sender;
	}

	public class BitStream { }

	public class NetworkView : Behaviour
	{
		public int group;
		/// <summary>
		/// This is always true in this stub. In Unity it is true only on the peer that owns the
		/// view.
		/// </summary>
		public bool isMine { get { return true; } }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			// Others and OthersBuffered call nothing at all, and every other mode runs the method
			// only on this local object. Unity sends the call to the chosen remote peers and
			// replays buffered calls to peers that join later.
			if (mode == RPCMode.Others || mode == RPCMode.OthersBuffered) return;
			bool any = false;
			foreach (Component c in gameObject.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					if (m.Name == name && m.GetParameters().Length == args.Length && m.IsDefined(typeof(RPC), true))
					{
						ParameterInfo[] ps = m.GetParameters();
						object[] a = new object[args.Length];
						for (int i = 0; i < a.Length; i++) a[i] = Messages.Convert(args[i], ps[i].ParameterType);
						object r = Engine.Call(b, () => m.Invoke(b, a));
						if (r is System.Collections.IEnumerator && !b.destroyed) Coroutines.Start(b, (System.Collections.IEnumerator)r, name);
						any = true;
						break;
					}
			}
			if (!any) Debug.LogError("RPC call failed because the function '" + name + "' does not exist in any script attached to" + gameObject.name);
		}
	}

	public static class Network
	{
		class Peer
		{
			public NetworkPeerType type;
			public int port, id;
			public Peer server;
			public readonly List<NetworkPlayer> connections = new List<NetworkPlayer>();
		}

		static readonly Dictionary<int, Peer> peers = new Dictionary<int, Peer>();
		static readonly Dictionary<int, Peer> servers = new Dictionary<int, Peer>();
		static readonly List<Action> outbox = new List<Action>();

		public static bool useNat, isMessageQueueRunning = true;

		internal static void Reset()
		{
			peers.Clear();
			servers.Clear();
			outbox.Clear();
			useNat = false;
			isMessageQueueRunning = true;
		}

		static int CurrentPeer
		{
			get { MonoBehaviour b = Engine.Current; return b == null || b.destroyed ? 0 : b.transform.root.gameObject.networkPeer; }
		}

		static Peer Me
		{
			get
			{
				Peer p;
				int id = CurrentPeer;
				if (!peers.TryGetValue(id, out p)) peers[id] = p = new Peer { id = id };
				return p;
			}
		}

		public static NetworkPeerType peerType { get { return Me.type; } }
		public static bool isServer { get { return Me.type == NetworkPeerType.Server; } }
		public static bool isClient { get { return Me.type == NetworkPeerType.Client; } }
		public static NetworkPlayer[] connections { get { return Me.connections.ToArray(); } }

		/// <summary>In-process peers answer at once: the round trip is 0 ms.</summary>
		public static int GetAveragePing(NetworkPlayer player) { return 0; }

		public static NetworkConnectionError InitializeServer(int connections, int listenPort)
		{
			return InitializeServer(connections, listenPort, useNat);
		}

		/// <summary>
		/// The connections count and useNat are ignored, so any number of clients can join. Unity
		/// caps incoming connections at that count.
		/// </summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			Peer me = Me;
			if (me.type != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			if (servers.ContainsKey(listenPort) || listenPort <= 0 || listenPort > 65535)
			{
				Debug.LogError("Failed to initialize network interface. Is the listen port already in use?");
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			me.type = NetworkPeerType.Server;
			me.port = listenPort;
			servers[listenPort] = me;
			outbox.Add(() => Tell(me, "OnServerInitialized", null));
			return NetworkConnectionError.NoError;
		}

		/// <summary>This machine's names and addresses: the only ones the in-process peers listen on.</summary>
		static bool Local(string ip)
		{
			if (string.IsNullOrEmpty(ip)) return false;
			if (ip == "localhost" || ip == Dns.GetHostName()) return true;
			IPAddress a;
			if (!IPAddress.TryParse(ip, out a)) return false;
			if (IPAddress.IsLoopback(a)) return true;
			try { return Array.IndexOf(Dns.GetHostAddresses(Dns.GetHostName()), a) >= 0; }
			catch (Exception) { return false; }
		}

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			Peer me = Me;
			if (me.type != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			me.type = NetworkPeerType.Connecting;
			outbox.Add(() =>
			{
				Peer server;
				if (me.type != NetworkPeerType.Connecting) return;
				if (!Local(IP) || !servers.TryGetValue(remotePort, out server) || server.id == me.id)
				{
					me.type = NetworkPeerType.Disconnected;
					Tell(me, "OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
					return;
				}
				me.type = NetworkPeerType.Client;
				me.server = server;
				me.connections.Add(new NetworkPlayer { peer = server.id, ipAddress = "127.0.0.1", port = server.port });
				// The joiner always shows the loopback address and port 50000 plus its peer id.
				// Unity reports the client's real remote address and port.
				NetworkPlayer player = new NetworkPlayer { peer = me.id, ipAddress = "127.0.0.1", port = 50000 + me.id };
				server.connections.Add(player);
				Tell(me, "OnConnectedToServer", null);
				Tell(server, "OnPlayerConnected", player);
			});
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect() { Disconnect(200); }
		public static void Disconnect(int timeout)
		{
			Peer me = Me;
			if (me.type == NetworkPeerType.Server)
			{
				servers.Remove(me.port);
				foreach (Peer p in peers.Values)
					if (p.server == me) Drop(p, NetworkDisconnection.LostConnection);
				me.connections.Clear();
				me.type = NetworkPeerType.Disconnected;
				Tell(me, "OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
			}
			else if (me.type == NetworkPeerType.Client)
			{
				Peer server = me.server;
				NetworkPlayer player = server.connections.Find(c => c.peer == me.id);
				server.connections.RemoveAll(c => c.peer == me.id);
				Drop(me, NetworkDisconnection.Disconnected);
				Tell(server, "OnPlayerDisconnected", player);
			}
			else me.type = NetworkPeerType.Disconnected;
		}

		static void Drop(Peer p, NetworkDisconnection how)
		{
			p.type = NetworkPeerType.Disconnected;
			p.server = null;
			p.connections.Clear();
			Tell(p, "OnDisconnectedFromServer", how);
		}

		/// <summary>Sends a network callback to every object of the peer.</summary>
		static void Tell(Peer p, string message, object arg)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.transform.parent == null && go.networkPeer == p.id)
					go.BroadcastMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>End of frame: what the peers sent each other arrives.</summary>
		internal static void Deliver()
		{
			Action[] list = outbox.ToArray();
			outbox.Clear();
			foreach (Action a in list) a();
		}

		/// <summary>
		/// These three methods do nothing in this stub. Unity uses them to gate sending by group,
		/// drop buffered RPCs and prefix network view ids.
		/// </summary>
		public static void SetSendingEnabled(int group, bool enabled) { }
		public static void RemoveRPCsInGroup(int group) { }
		public static void SetLevelPrefix(int prefix) { }
	}
}
