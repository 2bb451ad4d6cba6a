/*
 * Waits for both players to choose a main card, then moves to support selection. OnEnter starts a
 * 20-second countdown and shows the phase title. OnUpdate polls the local PutArea and the
 * opponent's SendCard property every frame.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;


public class BattleCardSelectState : BattleStateBase
{
    public BattleCardSelectState(BattleSystem owner): base(owner)
    {

    }
    /// <summary>
    /// selectCard means the local card was placed or forced, selectEnemyCard holds the opponent's
    /// flag as last read, and selectedEnemyCard stops further reads once that flag was seen true.
    /// </summary>
    bool selectCard;
    bool selectEnemyCard;
    bool selectedEnemyCard;

    public override void OnEnter()
    {
        Debug.Log("BattleCardSelectState");
        CountDownTimer.time = 20;
        GameObject UIManager = GameObject.Find("UIManager");
        UIController uiController = UIManager.GetComponent<UIController>();
        uiController.ShowTopic("Card Select Phase");
        uiController.ActiveHandey();
        uiController.InactiveConnectingPanel();

        selectCard = false;
        selectEnemyCard = false;
        selectedEnemyCard = false;
        TimeController.seconds = 3;
    }

    public override void OnUpdate()
    {
        // Hides the phase title during the last second of the opening three-second pause.
        if (TimeController.seconds <= 1 && TimeController.seconds != 0)
        {
            GameObject UIManager = GameObject.Find("UIManager");
            UIController uiController = UIManager.GetComponent<UIController>();
            uiController.HideTopic();
        }
        if (!selectCard)
        {
            GameObject putAreaObject = GameObject.Find("PutArea");
            PutArea putArea = putAreaObject.GetComponent<PutArea>();
            if (putArea.puttedCard)
            {
                selectCard = true;
                
            }

            
        }
        if (selectCard)
        {
            GameObject UIManager = GameObject.Find("UIManager");
            UIController uiController = UIManager.GetComponent<UIController>();
             uiController.ActiveConnectingPanel();
        }
        // When the countdown runs out, the first hand card is sent and placed for the player;
        // handCards must not be empty at this point.
        if (CountDownTimer.time == 0 && !selectCard)
        {
            GameObject putAreaObject = GameObject.Find("PutArea");
            PutArea putArea = putAreaObject.GetComponent<PutArea>();
            Hand.SendCard(MyDeck.handCards[0]);
            putArea.Coercion(MyDeck.handCards[0]);
            selectCard = true;
        }


        if (!selectedEnemyCard)
        {
            Player[] players = PhotonNetwork.PlayerListOthers;
            foreach (Player player in players) 
            {
                selectEnemyCard = player.GetSendCard();
                if (selectEnemyCard)
                {
                    selectedEnemyCard = true;
                }

            }
                
        }

        // Both conditions latch, so the state changes on the first frame both are true.
        if (selectCard && selectEnemyCard )
        {
            Owner.ChangeState(Owner.SupportSelectState);
        }

        
    }
}
