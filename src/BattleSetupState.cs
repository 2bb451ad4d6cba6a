/*
 * Prepares a match on entry. It resets the shared win and loss counts and copies the edited deck
 * and support lists into new lists, so play leaves the edited ones untouched. It then checks the
 * deck's total cost against 100, shuffles, draws three cards and spawns one support card per entry
 * under the UI's support hand.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSetupState : BattleStateBase
{
    public BattleSetupState(BattleSystem owner) : base(owner) { }

    //マッチングフェイズ
    public override void OnEnter()
    {
        Debug.Log("BattleSetupState");
        //勝敗数初期化
        BattleSystem.winNum = 0;
        BattleSystem.loseNum = 0;

        //デッキカードリストの作成
        MyDeck.buttleDeck = new List<int>(MyDeck.myDeck);

        //サポートカードリスト作成
        MyDeck.supportHand = new List<int>(MyDeck.mySupport);
        //手札リスト作成
        MyDeck.handCards = new List<int>();

        // Total deck cost via ChangeCost: ids 9 and 0 give 100 + 2 = 102 and are flagged; ids 6,
        // 2, 2 give 70 + 14 + 14 = 98 and pass.
        int charge = 0;
        //cost100以上か判定
        for(int i=0; i<MyDeck.buttleDeck.Count; i++)
        {
            charge += ChangeCost(MyDeck.buttleDeck[i]);
        }
        
        //チートの保護
        if(charge > 100)
        {
            Debug.Log("チートを検出しました");
            ProtectCheat.instance.isCheat2 = true;
            ProtectCheat.instance.isCheat = true;
            ProtectCheat.instance.Protect();
        }

        Debug.Log(MyDeck.buttleDeck.Count);

        //シャッフル
        MyDeck.Shuffle();

        //三枚引く
        for (int i = 0; i < 3; i++)
        {
            Owner.Hand.Draw();
        }

        //サポートカード生成
        GameObject uiManager = GameObject.Find("UIManager");
        UIController uiController = uiManager.GetComponent<UIController>();

        for(int i = 0; i < MyDeck.supportHand.Count; i++)
        {
            GameManager.instance.CreateCard(MyDeck.supportHand[i], uiController.SupportHand);
        }

        // Goes straight to card selection without entering the draw state.
        Owner.ChangeState(Owner.CardSelectState);
    }

    /// <summary>
    /// Fixed cost table for ids 0 to 9; any other id costs 0.
    /// </summary>
    public int ChangeCost(int id)
    {
        switch (id)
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
            case 6:
                return 70;
            case 7:
                return 80;
            case 8:
                return 90;
            case 9:
                return 100;
            default:
                return 0;
        }
    }
}
