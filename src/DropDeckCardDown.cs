/*
 * Drop target that returns a card to the stock. Cards without movement are ignored. One whose drag
 * began above y 756 is also taken out of the deck, with its cost subtracted. Either way a copy
 * appears in its stock slot and the deck is redrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DropDeckCardDown : MonoBehaviour, IDropHandler
{
    // Box内にドロップされた時の処理
    // IDropHandlerインターフェースにより規定
    public void OnDrop(PointerEventData eventData)
    {
        CardController card = eventData.pointerDrag.GetComponent<CardController>();
        //移動不可能なカードであれば
        if (card.movement == null)
            return;

        float y = card.movement.y;
        Debug.Log(y);
        
        DeckEditManager deckEditManager = GameObject.Find("DeckEditManager").GetComponent<DeckEditManager>();

        //デッキから移動したカードであれば
        if (y > 756)
        {
            //デッキの削除
            MyDeck.sumCost -= card.model.cost;
            // List.Remove drops only the first matching id, so other copies stay.
            MyDeck.myDeck.Remove(card.model.cardId);
            MyDeck.myCards.Add(card.model.cardId);
        }

        //デッキの可視化（プラス）
        deckEditManager.SetDeckCards(card.model.cardId, card.model.cardId + 10001);

        //デッキのソート
        deckEditManager.SortDeck();
    }
}
