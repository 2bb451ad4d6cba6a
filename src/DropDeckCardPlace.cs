/*
 * Drop target that moves a stock card into the deck when its drag began at y 756 or below and the
 * deck stays within 15 cards and cost 100; in every movable case the deck is redrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DropDeckCardPlace : MonoBehaviour, IDropHandler
{
    // Box内にドロップされた時の処理
    // IDropHandlerインターフェースにより規定
    public void OnDrop(PointerEventData eventData)
    {
        //置いたカードの情報を取り出す（カード）
        CardController card = eventData.pointerDrag.GetComponent<CardController>();

        //移動可能なカードであれば
        if (card.movement != null)
        {
            float y = card.movement.y;
            Debug.Log(y);

            DeckEditManager deckEditManager = GameObject.Find("DeckEditManager").GetComponent<DeckEditManager>();

            //ストック圏外であれば
            if (y <= 756)
            {
                //カードの制限
                if(MyDeck.myDeck.Count >= 15 || MyDeck.sumCost + card.model.cost > 100)
                {
                    //デッキの可視化（プラス）
                    deckEditManager.SetDeckCards(card.model.cardId, card.model.cardId + 10001);

                    //デッキのソート
                    deckEditManager.SortDeck();
                    // Rejected: with sumCost 95, a cost-6 card gives 101, so it is shown back in
                    // its stock slot and the lists stay unchanged.
                    return;
                }

                //デッキの更新
                MyDeck.sumCost += card.model.cost;
                MyDeck.myCards.Remove(card.model.cardId);
                MyDeck.myDeck.Add(card.model.cardId);

            }

            //デッキのソート
            deckEditManager.SortDeck();
        }
    }
}
