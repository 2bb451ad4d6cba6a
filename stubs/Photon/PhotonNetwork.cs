// Stand-in for the Photon PUN client (not Photon's code): players with custom properties, out of a room.
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Realtime;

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
        public Hashtable CustomProperties { get; } = new Hashtable();

        // Copies the values at the call and applies them.
        public bool SetCustomProperties(Hashtable propertiesToSet)
        {
            foreach (var pair in propertiesToSet) CustomProperties[pair.Key] = pair.Value;
            return true;
        }
    }
}

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        static readonly List<Player> players = new List<Player>();
        public static Player LocalPlayer { get; private set; } = new Player();
        public static Player[] PlayerList => players.ToArray();
        public static Player[] PlayerListOthers => players.Where(p => p != LocalPlayer).ToArray();

        public static void Disconnect()
        {
            players.Clear();
            LocalPlayer = new Player();
        }
    }
}
