/*
 * Runs the draw phase: on entry it shows the phase banner, opens the put area, clears its placed
 * flag and draws one card, then waits on the shared TimeController countdown. OnUpdate hides the
 * banner in the last second and, at zero, Next clears both put areas and enters card selection.
 */
using UnityEngine;

public class BattlePlayerDrawState : BattleStateBase
{
    /// <summary>
    /// Gates the transition in OnUpdate; cleared at the start of OnEnter and set only after the
    /// draw and timer reset.
    /// </summary>
    bool next;

    public BattlePlayerDrawState(BattleSystem owner) : base(owner) { }

    //ドローフェイズ
    public override void OnEnter()
    {
        next = false;
        Debug.Log("BattlePlayerDrawState");
        GameObject uiManager = GameObject.Find("UIManager");
        UIController uiController = uiManager.GetComponent<UIController>();
        uiController.ShowTopic("Draw Phase");
        uiController.ActivePutArea();
        
        GameObject putArea = GameObject.Find("PutArea");
        PutArea putPlace = putArea.GetComponent<PutArea>();
        putPlace.puttedCard = false;

        Owner.Hand.Draw();

        // Three seconds: banner visible for about two, hidden from 1 s, transition at exactly 0.
        TimeController.seconds = 3f;
        next = true;
    }

    private void Next()
    {
        GameObject uiManager = GameObject.Find("UIManager");
        UIController uiController = uiManager.GetComponent<UIController>();
        uiController.DestroyPutArea();
        uiController.DestroySupportPutArea();
        uiController.InactiveConnectingPanel();
        uiController.InactiveNotUse();
        Owner.ChangeState(Owner.CardSelectState);
    }

    public override void OnUpdate()
    {
        if (TimeController.seconds <= 1 && TimeController.seconds != 0)
        {
            GameObject uiManager = GameObject.Find("UIManager");
            UIController uiController = uiManager.GetComponent<UIController>();
            uiController.HideTopic();
        }
        
        if(TimeController.seconds == 0 && next)
        {
            Next();
        }
    }
}
