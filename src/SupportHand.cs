/*
 * Keeps a single support-hand drop target alive across scenes and wraps the Photon player-property
 * writes for support choices. Dropping a movable card creates a copy under SupportHandey; the
 * static helpers always write to the local player through ReceiveEnemyCard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Photon.Pun;

public class SupportHand : MonoBehaviour, IDropHandler
{
    //instance
    public static SupportHand instance;
    [SerializeField]
    Transform SupportHandey = default;

    List<Card> supportCards = new List<Card>();

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // A second copy arriving with a new scene destroys itself so the first stays the
            // instance.
            Destroy(this.gameObject);
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        //置いたカードの情報を取り出す（カード）
        CardController card = eventData.pointerDrag.GetComponent<CardController>();
        if (card.movement != null)
        {
            Debug.Log("Card is dropped");
            GameManager.instance.CreateCard(card.model.cardId, SupportHandey);
        }
    }

    public static void SupportSendCard(int cardId)
    {
        // The id is written before the sent flag is raised.
        ReceiveEnemyCard.SupportSetCardId(PhotonNetwork.LocalPlayer, cardId);
        ReceiveEnemyCard.SupportSetSendCard(PhotonNetwork.LocalPlayer, true);
        Debug.Log("BBB");
    }

    public static void SupportSendFalse()
    {
        ReceiveEnemyCard.SupportSetSendCard(PhotonNetwork.LocalPlayer, false);
    }
    
    public static void SupportSendRandNum(int rand)
    {
        ReceiveEnemyCard.SetRandNum(PhotonNetwork.LocalPlayer, rand);
    }


}
