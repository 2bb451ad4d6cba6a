/*
 * Builds the deck-editing screen and keeps it in step with MyDeck. Start places one card per owned
 * stock id in slot id+10001 and one per deck entry in slots 1 upward, then totals the deck cost,
 * which Update shows against 100. Transform maps slot numbers to the serialized parents, and the
 * drop handlers call SetDeckCards and SortDeck after changing the lists. The deckCardTrans field
 * is scratch space shared by SetDeckEditPanel and SortDeck.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckEditManager : MonoBehaviour
{
    //デッキを格納
    Transform deckCardTrans;

    [SerializeField]
    Text cost;

    //デッキに所持したカードを表示
    [SerializeField]
    Transform deckCardTrans1;

    [SerializeField]
    Transform deckCardTrans2;

    [SerializeField]
    Transform deckCardTrans3;

    [SerializeField]
    Transform deckCardTrans4;

    [SerializeField]
    Transform deckCardTrans5;

    [SerializeField]
    Transform deckCardTrans6;

    [SerializeField]
    Transform deckCardTrans7;

    [SerializeField]
    Transform deckCardTrans8;

    [SerializeField]
    Transform deckCardTrans9;

    [SerializeField]
    Transform deckCardTrans10;

    [SerializeField]
    Transform deckCardTrans11;

    [SerializeField]
    Transform deckCardTrans12;

    [SerializeField]
    Transform deckCardTrans13;

    [SerializeField]
    Transform deckCardTrans14;

    [SerializeField]
    Transform deckCardTrans15;

    [SerializeField]
    Transform stockCardTrans1;

    [SerializeField]
    Transform stockCardTrans2;

    [SerializeField]
    Transform stockCardTrans3;

    [SerializeField]
    Transform stockCardTrans4;

    [SerializeField]
    Transform stockCardTrans5;

    [SerializeField]
    Transform stockCardTrans6;

    void Start()
    {
        Debug.Log("DeckEditManager Start");

        //ストックを生成
        for(int i=0; i < MyDeck.myCards.Count; i++)
        {
            // Card id 0 lands in slot 10001 (stockCardTrans1) and id 5 in 10006; higher ids map to
            // no parent.
            SetDeckEditPanel(MyDeck.myCards[i], MyDeck.myCards[i]+10001);
        }

        //デッキ生成
        for(int i = 0; i < MyDeck.myDeck.Count; i++)
        {
            SetDeckEditPanel(MyDeck.myDeck[i], i + 1);
        }

        //コストの合計を格納
        MyDeck.sumCost = 0;

        // Start derives sumCost from the local table below; the drop handlers later adjust it by
        // each card's model cost.
        for (int i = 0; i < MyDeck.myDeck.Count; i++)
        {
            MyDeck.sumCost += ChangeCost(MyDeck.myDeck[i]);
        }
    }

    void Update()
    {
        //コストの表示
        cost.text = MyDeck.sumCost.ToString() + " / 100";
    }

    //costの変更
    int ChangeCost(int cardId)
    {
        // Costs for ids 0 to 5; every other id counts as 0.
        switch (cardId)
        {
            case 0:
                return 2;
            case 1:
                return 7;
            case 2:
                return 14;
            case 3:
                return 0;
            case 4:
                return 6;
            case 5:
                return 20;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Slots 1 to 15 are deck positions and 10001 to 10006 stock positions: 3 gives deckCardTrans3,
    /// 10002 gives stockCardTrans2, and 0 or 16 give null.
    /// </summary>
    Transform Transform(int i)
    {
        switch (i)
        {
            case 1:
                return deckCardTrans1;
            case 2:
                return deckCardTrans2;
            case 3:
                return deckCardTrans3;
            case 4:
                return deckCardTrans4;
            case 5:
                return deckCardTrans5;
            case 6:
                return deckCardTrans6;
            case 7:
                return deckCardTrans7;
            case 8:
                return deckCardTrans8;
            case 9:
                return deckCardTrans9;
            case 10:
                return deckCardTrans10;
            case 11:
                return deckCardTrans11;
            case 12:
                return deckCardTrans12;
            case 13:
                return deckCardTrans13;
            case 14:
                return deckCardTrans14;
            case 15:
                return deckCardTrans15;
            case 10001:
                return stockCardTrans1;
            case 10002:
                return stockCardTrans2;
            case 10003:
                return stockCardTrans3;
            case 10004:
                return stockCardTrans4;
            case 10005:
                return stockCardTrans5;
            case 10006:
                return stockCardTrans6;
            default:
                return null;
        }
    }

    /// <summary>
    /// Resolves the slot through Transform and creates the card there; a slot number outside the
    /// mapped ranges yields a null parent.
    /// </summary>
    void SetDeckEditPanel(int cardID,int i)
    {
        //id,、場所
        deckCardTrans = Transform(i);
        //カードを生成
        GameManager.instance.CreateCard(cardID, deckCardTrans);
    }

    //デッキ可視化メソッド
    public void SetDeckCards(int cardId,int i)
    {
        //カードを生成
        GameManager.instance.CreateCard(cardId, Transform(i));
        Debug.Log("MyDeck.myDeck.Count : " + MyDeck.myDeck.Count);
        Debug.Log("リストの内容: " + string.Join(", ", MyDeck.myDeck));
    }

    //デッキをソートし、前の表示を削除して表示し直す
    public void SortDeck()
    {
        // myDeck リストのソート
        MyDeck.myDeck.Sort();
        //前の表示を削除
        for (int i = 0; i < 15; i++)
        {
            // Clears all 15 deck slots whatever the deck size; Destroy takes effect at the end of
            // the frame, so the old cards still exist while the new ones are created below.
            deckCardTrans = Transform(i + 1);
            //子の削除
            foreach (Transform child in deckCardTrans)
            {
                Destroy(child.gameObject);
            }
        }

        // Refills slots in sorted order, so a deck of 0, 5, 2 shows as 0, 2, 5 in slots 1 to 3.
        for(int i = 0; i < MyDeck.myDeck.Count; i++)
        {
            deckCardTrans = Transform(i+1);
            GameManager.instance.CreateCard(MyDeck.myDeck[i], deckCardTrans);
        }
    }
}
