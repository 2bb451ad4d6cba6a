// Stand-in for the Photon cloud (not Photon's code): a room server on this machine. Clients join or create a
// room (join MAX), pass player properties on to the room (props ACTOR JSON) and hear of players entering and
// leaving. Start it with `dotnet run --project stubs/Photon`; it listens at the port that PHOTON_SERVER gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Photon.Pun;

namespace Photon.Realtime
{
    public static class RoomServer
    {
        class Client
        {
            public StreamWriter writer;
            public Room room;
            public int actor;
        }

        class Room
        {
            public readonly List<Client> clients = new List<Client>();
            public int maxPlayers, lastActor;
            public bool full;
        }

        static readonly List<Room> rooms = new List<Room>();

        public static void Main()
        {
            int port = Start(PhotonNetwork.ServerAddress.port);
            Console.WriteLine($"room server listening on port {port}");
            Thread.Sleep(Timeout.Infinite);
        }

        // Listens on the loopback address at port (0: any free port) and returns the port.
        public static int Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static void Serve(TcpClient tcp)
        {
            var client = new Client { writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true } };
            var reader = new StreamReader(tcp.GetStream());
            new Thread(() =>
            {
                try
                {
                    for (string line; (line = reader.ReadLine()) != null;)
                        lock (rooms) Handle(client, line);
                }
                catch (IOException) { }
                lock (rooms) Leave(client);
                tcp.Close();
            }) { IsBackground = true }.Start();
        }

        static void Handle(Client client, string line)
        {
            string[] words = line.Split(' ', 3);
            if (words[0] == "join" && client.room == null)
            {
                Room room = rooms.FirstOrDefault(r => !r.full);
                if (room == null) rooms.Add(room = new Room { maxPlayers = int.Parse(words[1]) });
                client.room = room;
                client.actor = ++room.lastActor;
                Send(client, $"joined {client.actor} {string.Join(" ", room.clients.Select(c => c.actor))}".Trim());
                room.clients.ForEach(c => Send(c, $"enter {client.actor}"));
                room.clients.Add(client);
                room.full = room.clients.Count >= room.maxPlayers;
            }
            else if (words[0] == "props" && client.room != null)
                client.room.clients.Where(c => c != client).ToList().ForEach(c => Send(c, line));
        }

        static void Leave(Client client)
        {
            Room room = client.room;
            if (room == null) return;
            room.clients.Remove(client);
            room.clients.ForEach(c => Send(c, $"left {client.actor}"));
            if (room.clients.Count == 0) rooms.Remove(room);
        }

        static void Send(Client client, string line)
        {
            try { client.writer.WriteLine(line); }
            catch (IOException) { }
        }
    }
}
