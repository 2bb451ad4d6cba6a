/*
 * Main-card hand: it takes dropped cards back, draws from the battle deck and lays cards out. Its
 * static helpers publish the local player's card id, sent flag and random roll as Photon custom
 * properties, which the opponent reads through ReceiveEnemyCard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;

public class Hand : MonoBehaviour, IDropHandler
{
    List<Card> cards = new List<Card>();

    [SerializeField]
    private Transform Handey;

    public static Hand instance;
    // インスタンスが複数作成されていないかのチェック
    private void Awake()
    {
        // Keeps a single instance across scene loads; any later copy destroys itself.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        CardController card = eventData.pointerDrag.GetComponent<CardController>();


        if(card.movement != null)
        {
            Debug.Log("Card is dropped");
            GameManager.instance.CreateCard(card.model.cardId, Handey);
        }
    }

    /// <summary>
    /// Publishes the id and then raises the flag that the opponent's select state polls.
    /// </summary>
    public static void SendCard(int cardId)
    {
        ReceiveEnemyCard.SetCardId(PhotonNetwork.LocalPlayer,cardId);
        ReceiveEnemyCard.SetSendCard(PhotonNetwork.LocalPlayer,true);
        Debug.Log("AAA");
    }

    public static void SendFalse()
    {
        ReceiveEnemyCard.SetSendCard(PhotonNetwork.LocalPlayer, false);
    }

    public static void SendRandNum(int rand)
    {
        ReceiveEnemyCard.SetRandNum(PhotonNetwork.LocalPlayer, rand);
    }

    /// <summary>
    /// Moves the top of buttleDeck into handCards and shows it; buttleDeck must hold at least one
    /// card.
    /// </summary>
    public void Draw()
    {
        MyDeck.handCards.Add(MyDeck.buttleDeck[0]);
        MyDeck.buttleDeck.RemoveAt(0);
        GameManager.instance.CreateCard(MyDeck.handCards[MyDeck.handCards.Count - 1], Handey);
    }

    /// <summary>
    /// Centres the cards 120 apart: with three cards the center is 1, so x is -120, 0 and 120.
    /// </summary>
    void Arange()
    {
        for (int i = 0; i < MyDeck.handCards.Count; i++)
        {
            float center = (MyDeck.handCards.Count - 1) / 2f;
            float space = 120f;

            float x = (i - center) * space;
            cards[i].transform.localPosition = new Vector3(x, 0f, 0f);
        }
    }
}
