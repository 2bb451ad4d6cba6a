using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

// The Battle scene against an opponent that is a second connection to a room server inside the test.
static class Battle
{
    static readonly int port = RoomServer.Start(0);
    public static TcpClient opponent;

    // Goes from home to Battle with the given deck (the starter deck by default) and waits in the room.
    public static void Start(params int[] deck)
    {
        opponent?.Close();
        PhotonNetwork.Disconnect();
        Environment.SetEnvironmentVariable("PHOTON_SERVER", $"localhost:{port}");
        Play.Start("home");
        if (deck.Length > 0) MyDeck.myDeck = deck.ToList();
        BattleSystem.myMain = null;
        Play.Do("click ToBattle");
        Until(() => PhotonNetwork.PlayerList.Length == 1);
    }

    // The opponent joins; the test sets its properties through this client, as Photon allows.
    public static Player Join()
    {
        opponent = new TcpClient("localhost", port);
        new StreamWriter(opponent.GetStream()) { AutoFlush = true }.WriteLine("join 2");
        Until(() => PhotonNetwork.PlayerListOthers.Length == 1);
        return PhotonNetwork.PlayerListOthers[0];
    }

    // The opponent's choice for the next fight; support 10000 is none.
    public static void Choose(Player enemy, int card, int support, int roll = 0)
    {
        enemy.SetCardId(card);
        enemy.SetRandNum(roll);
        enemy.SupportSetCardId(support);
        enemy.SetSendCard(true);
        enemy.SupportSetSendCard(true);
    }

    // Runs frames of 0.1 s until done, giving the network time between them.
    public static void Until(Func<bool> done, int frames = 3000)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Host.Frame(0.1f);
            Thread.Sleep(1);
        }
        Assert.True(done());
    }

    public static string State() => typeof(BattleSystem).GetField("currentState", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(GameObject.Find("BattleSystem").GetComponent<BattleSystem>())?.GetType().Name;

    public static CardController[] Cards(string under) =>
        UnityEngine.Object.FindObjectsOfType<CardController>().Where(c => c.transform.parent.gameObject.name == under).ToArray();
}
