/*
 * Drop target for the player's support card: every dropped card is recorded in BattleSystem.mySup,
 * and a movable one also spawns a copy here, raises puttedCard for BattleSupportSelectState, sends
 * its id and removes one copy from the support hand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SupportPutArea : MonoBehaviour, IDropHandler
{
    [SerializeField]
    GameManager gameManager;
    public bool puttedCard;

    public void OnDrop(PointerEventData eventData)
    {
        //置いたカードの情報を取り出す（カード）
        BattleSystem.mySup = eventData.pointerDrag.GetComponent<CardController>();
        if (BattleSystem.mySup.movement != null)
        {
            gameManager.CreateCard(BattleSystem.mySup.model.cardId, this.transform);
            puttedCard = true;
            SupportHand.SupportSendCard(BattleSystem.mySup.model.cardId);

            //送信したらリストから削除
            MyDeck.supportHand.Remove(BattleSystem.mySup.model.cardId);
            Debug.Log("PuttedSupportCard");
        }
    }
}
