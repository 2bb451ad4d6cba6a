/*
 * Extension methods that store a player's main card, support card, sent flags and random roll in
 * Photon custom properties, which the room shares with the other client. Getters return 0 or false
 * when a key is absent or holds another type.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using System.Collections;
using UnityEngine;

public static class ReceiveEnemyCard
{
    private const string CardIdKey = "Card";
    private const string SendCardKey = "SendCard";


    private const string SupportCardIdKey = "SupportCard";
    private const string SupportSendCardKey = "SupportSendCard";

    private const string RandNumKey = "RandNumKey";

    /// <summary>
    /// One table is shared by all setters: each fills one key, sends it and clears it, so the next
    /// call sends only its own key.
    /// </summary>
    static readonly ExitGames.Client.Photon.Hashtable propsToSet = new ExitGames.Client.Photon.Hashtable();
    public static int GetCard(this Player player)
    {
        Debug.Log("SuccessReceive");
        // Card id 0 is both a real card and the default returned when nothing was sent.
        return player.CustomProperties[CardIdKey] is int id ? id : 0;

    }
    public static bool GetSendCard(this Player player)
    {
        return player.CustomProperties[SendCardKey] is bool sendResult ? sendResult : false;

    }

    public static int GetSupporttCard(this Player player)
    {
        Debug.Log("SuccessReceive");
        // 10000 here means the opponent chose no support card.
        return player.CustomProperties[SupportCardIdKey] is int id ? id : 0;

    }

    public static bool GetSupportSendCard(this Player player)
    {
        return player.CustomProperties[SupportSendCardKey] is bool sendResult ? sendResult : false;

    }

    public static int GetRandNum(this Player player)
    {
        return player.CustomProperties[RandNumKey] is int randNum ? randNum : 0;

    }

    public static void SetCardId(this Player player, int card)
    {

        propsToSet[CardIdKey] = card;
        player.SetCustomProperties(propsToSet);
        propsToSet.Clear();
    }
    public static void SetSendCard(this Player player, bool SendCard)
    {

        propsToSet[SendCardKey] = SendCard;
        player.SetCustomProperties(propsToSet);
        propsToSet.Clear();
        Debug.Log("SuccessSend");
    }

    //この下からサポートカード

    public static void SupportSetCardId(this Player player, int card)
    {

        propsToSet[SupportCardIdKey] = card;
        player.SetCustomProperties(propsToSet);
        propsToSet.Clear();
    }
    public static void SupportSetSendCard(this Player player, bool SendCard)
    {

        propsToSet[SupportSendCardKey] = SendCard;
        player.SetCustomProperties(propsToSet);
        propsToSet.Clear();
    }

    /// <summary>
    /// Read back by the opponent's EnemyChangeEffectMain through GetRandNum.
    /// </summary>
    public static void SetRandNum(this Player player, int Rand)
    {

        propsToSet[RandNumKey] = Rand;
        player.SetCustomProperties(propsToSet);
        propsToSet.Clear();
    }
}
