// Stand-in for the Photon PUN client (not Photon's code): connects to the stand-in room server (RoomServer.cs)
// at the address that the setting PHOTON_SERVER gives (host:port), joins or creates a room, passes player
// properties on to the room, and dispatches what the server sends on the main thread once a frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    // Gives null for a missing key.
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get => TryGetValue(key, out object value) ? value : null;
            set => base[key] = value;
        }
    }
}

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName = "";
        public int ActorNumber { get; internal set; }
        public Hashtable CustomProperties { get; } = new Hashtable();

        // Copies the values at the call, applies them and, in a room, passes them on to the other players.
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            var values = propertiesToSet.ToDictionary(p => p.Key.ToString(), p => p.Value);
            foreach (var pair in values) CustomProperties[pair.Key] = pair.Value;
            if (Photon.Pun.PhotonNetwork.PlayerList.Contains(this))
                Photon.Pun.PhotonNetwork.Send($"props {ActorNumber} {JsonSerializer.Serialize(values)}");
            return true;
        }
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }
}

namespace Photon.Pun
{
    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
    }

    // Runs the dispatch once a frame, on the main thread.
    public class PhotonHandler : MonoBehaviour
    {
        void Update() => PhotonNetwork.Dispatch();
    }

    public static class PhotonNetwork
    {
        static readonly List<Player> players = new List<Player>();
        static readonly ConcurrentQueue<(TcpClient, string)> inbox = new ConcurrentQueue<(TcpClient, string)>();
        static TcpClient connection;
        static StreamWriter writer;
        static PhotonHandler handler;

        public static Player LocalPlayer { get; private set; } = new Player();
        public static Player[] PlayerList => players.ToArray();
        public static Player[] PlayerListOthers => players.Where(p => p != LocalPlayer).ToArray();

        // host:port of the room server, from the setting PHOTON_SERVER.
        public static (string host, int port) ServerAddress
        {
            get
            {
                string[] parts = (Environment.GetEnvironmentVariable("PHOTON_SERVER") ?? "localhost:5055").Split(':');
                return (parts[0], int.Parse(parts[1]));
            }
        }

        /// <summary>
        /// The address comes from PHOTON_SERVER rather than PUN's server settings asset, and the
        /// TCP connect is synchronous. PUN connects asynchronously and reports through callbacks
        /// later.
        /// </summary>
        public static bool ConnectUsingSettings()
        {
            Disconnect();
            if (handler == null)
            {
                handler = new GameObject("PhotonHandler").AddComponent<PhotonHandler>();
                UnityEngine.Object.DontDestroyOnLoad(handler.gameObject);
            }
            try
            {
                var tcp = connection = new TcpClient(ServerAddress.host, ServerAddress.port);
                writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
                var reader = new StreamReader(tcp.GetStream());
                new Thread(() =>
                {
                    try { for (string line; (line = reader.ReadLine()) != null;) inbox.Enqueue((tcp, line)); }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
                inbox.Enqueue((tcp, "connected"));
                return true;
            }
            catch (SocketException e)
            {
                Debug.Log("Photon: cannot connect: " + e.Message);
                return false;
            }
        }

        public static bool JoinRandomOrCreateRoom(RoomOptions roomOptions = null) => Send($"join {roomOptions?.MaxPlayers ?? 2}");

        /// <summary>
        /// Room state clears at once and no OnDisconnected callback runs, unlike PUN, which
        /// disconnects asynchronously and then calls OnDisconnected.
        /// </summary>
        public static void Disconnect()
        {
            connection?.Close();
            connection = null;
            writer = null;
            players.Clear();
            LocalPlayer = new Player();
        }

        internal static bool Send(string line)
        {
            try { writer?.WriteLine(line); }
            catch (IOException) { return false; }
            return writer != null;
        }

        // What the server sent: connected, joined ACTOR [OTHER...], enter ACTOR, left ACTOR, props ACTOR JSON.
        internal static void Dispatch()
        {
            while (inbox.TryDequeue(out var message))
            {
                if (message.Item1 != connection) continue;
                string[] words = message.Item2.Split(' ', 3);
                Player player = words.Length > 1 ? players.FirstOrDefault(p => p.ActorNumber == int.Parse(words[1])) : null;
                switch (words[0])
                {
                    case "connected":
                        Callbacks(c => c.OnConnectedToMaster());
                        break;
                    case "joined":
                        LocalPlayer.ActorNumber = int.Parse(words[1]);
                        players.Add(LocalPlayer);
                        if (words.Length > 2) players.AddRange(words[2].Split(' ').Select(a => new Player { ActorNumber = int.Parse(a) }));
                        Callbacks(c => c.OnJoinedRoom());
                        break;
                    case "enter":
                        player = new Player { ActorNumber = int.Parse(words[1]) };
                        players.Add(player);
                        Callbacks(c => c.OnPlayerEnteredRoom(player));
                        break;
                    case "left":
                        // No OnPlayerLeftRoom callback runs here, unlike PUN.
                        players.Remove(player);
                        break;
                    case "props" when player != null:
                        // Properties are stored without an OnPlayerPropertiesUpdate callback,
                        // unlike PUN. Numbers read back only as Int32.
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(words[2]))
                            player.CustomProperties[pair.Key] = pair.Value.ValueKind switch
                            {
                                JsonValueKind.Number => pair.Value.GetInt32(),
                                JsonValueKind.True => true,
                                JsonValueKind.False => false,
                                _ => pair.Value.GetString(),
                            };
                        break;
                }
            }
        }

        static void Callbacks(Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (var target in UnityEngine.Object.FindObjectsOfType<MonoBehaviourPunCallbacks>())
                Host.Safely(() => call(target));
        }
    }
}
