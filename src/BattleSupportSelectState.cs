/*
 * Runs the support-card phase. OnEnter starts a ten-second countdown and a three-second banner
 * timer, shows the support area and hand, and clears every selection flag. Each frame OnUpdate
 * marks the local choice as made once a card lands on the support put area. If the countdown
 * reaches zero with nothing chosen, it instead sends 10000 as the card id and sets notSupport. It
 * polls other players over Photon for their choice and enters the fight phase once both sides have
 * chosen.
 */
using UnityEngine;
using Photon.Pun;

public class BattleSupportSelectState : BattleStateBase
{
    /// <summary>
    /// Static, so it is shared across instances and reset only in OnEnter.
    /// </summary>
    public static bool selectSup;
    bool selectEnemySup;
    /// <summary>
    /// Stops the polling of other players once any has reported a choice.
    /// </summary>
    bool selectedEnemySup;

    public BattleSupportSelectState(BattleSystem owner) : base(owner) { }

    public override void OnEnter()
    {
        Debug.Log("BattleSupportSelectState");
        //カウントダウンスタート
        CountDownTimer.time = 10f;

        //UI
        GameObject uiManager = GameObject.Find("UIManager");
        UIController uiController = uiManager.GetComponent<UIController>();

        //トピック表示
        uiController.ShowTopic("Support Select Phase");

        //サポートフィールドの有効化
        uiController.ActiveSupportErea();

        //サポートカードの配置
        uiController.ActiveSupportHand();

        //インジケーターを非アクティブ化
        uiController.InactiveConnectingPanel();

        //PutAreaを非アクティブ
        uiController.InactivePutArea();

        //捨て札の非アクティブ化
        uiController.InactiveHandey();

        //エネミーのサポートセレクト判定初期化
        selectEnemySup = false;
        selectSup = false;
        selectedEnemySup = false;

        //選択初期化
        GameObject putArea = GameObject.Find("PutAreaSup");
        SupportPutArea putPlace = putArea.GetComponent<SupportPutArea>();
        putPlace.puttedCard = false;
        // Cleared each phase; set only when the countdown expires without a placement.
        BattleSystem.notSupport = false;

        TimeController.seconds = 3f;
    }

    public override void OnUpdate()
    {
        if (TimeController.seconds <= 1 && TimeController.seconds != 0)
        {
            GameObject uiManager = GameObject.Find("UIManager");
            UIController uiController = uiManager.GetComponent<UIController>();
            uiController.HideTopic();
        }

        //もしセレクトしてなかったら
        if (!selectSup)
        {
            GameObject putArea = GameObject.Find("PutAreaSup");
            SupportPutArea putPlace = putArea.GetComponent<SupportPutArea>();
            //カードが置かれたら
            if (putPlace.puttedCard)
            {
                //selectをtrueに
                selectSup = true;
                Debug.Log("selectSup is true");
            }
        }

        //もしプレイヤーがセレクトしたら
        if (selectSup)
        {
            //インディケーター表示
            GameObject uiManager = GameObject.Find("UIManager");
            UIController uiController = uiManager.GetComponent<UIController>();
            // Shown every frame from the choice until the state changes.
            uiController.ActiveConnectingPanel();
        }

        //カウントダウンが０になったら
        if(CountDownTimer.time == 0 && !selectSup)
        {
            //自分のサポートカードの送信
            SupportHand.SupportSendCard(10000);

            //サポートカードの使用なし
            BattleSystem.notSupport = true;

            //セレクトをtrueに
            selectSup = true;
        }

        //エネミーの審議
        if (!selectedEnemySup)
        {
            // selectEnemySup is overwritten per player, so with several others the last player's
            // answer decides it.
            Photon.Realtime.Player[] players = PhotonNetwork.PlayerListOthers;
            
            //相手それぞれの処理
            foreach (var player in players)
            {
                //エネミーのサポートカード審議受け取り
                selectEnemySup = ReceiveEnemyCard.GetSupportSendCard(player);

                //もしセレクトしたら
                if (selectEnemySup)
                {
                    // Latched so polling stops; selectEnemySup keeps the true value that set it.
                    selectedEnemySup = true;
                }
            }

        }

        //指定した条件を満たしたら次の状態に遷移
        if(selectSup && selectEnemySup)
        {
            //戦闘フェイズに移動
            Owner.ChangeState(Owner.ButtleCardsFightPhase);
        }
    }
}
