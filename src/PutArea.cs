/*
 * Drop zone for the main card. A drop or a forced placement sets BattleSystem.myMain, shows the
 * card here and takes its id out of handCards.
 */
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.EventSystems;

public class PutArea : MonoBehaviour, IDropHandler
{
    [SerializeField]
    private GameManager gameManager;
    [SerializeField]
    private Transform Handey;
    
    /// <summary>
    /// Polled by BattleCardSelectState to learn that the player placed a card.
    /// </summary>
    public bool puttedCard;
    
    public void OnDrop(PointerEventData eventData)
    {
        BattleSystem.myMain = eventData.pointerDrag.GetComponent<CardController>();
        if (BattleSystem.myMain.movement != null)
        {
            gameManager.CreateCard(BattleSystem.myMain.model.cardId,transform);
            puttedCard = true;
            Hand.SendCard(BattleSystem.myMain.model.cardId);
            // List.Remove takes out only the first matching id, so other copies of the same card
            // stay in the hand.
            MyDeck.handCards.Remove(BattleSystem.myMain.model.cardId);
            Debug.Log("PuttedCard");
        }
    }

    public void Coercion(int cardID)
    {
        // The placed card is the main card that the fight phase reads.
        BattleSystem.myMain = gameManager.CreateCard(cardID,transform);
        Debug.Log("CreateCard");
        MyDeck.handCards.Remove(cardID);

        // The hand view is rebuilt from handCards, because the forced card was never dragged out
        // of it.
        foreach (Transform child in Handey) {
            Destroy(child.gameObject);
        }
        for (int i = 0; i < MyDeck.handCards.Count; i++)
        {
            GameManager.instance.CreateCard(MyDeck.handCards[i], Handey);
        }
    }
}
