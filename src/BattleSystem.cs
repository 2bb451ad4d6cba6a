/*
 * Drives the battle as a state machine. StartGame builds one instance of each state and enters
 * setup, ChangeState swaps the current state and calls its OnEnter, and Update forwards each frame
 * to OnUpdate. States reach each other through the public properties and share match data through
 * the static fields. While a state is active, Update also leaves the room and returns home as soon
 * as the Photon room holds a single player.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BattleSystem : MonoBehaviour
{
    //MyCard
    public static int myMainCardId;
    public static CardController myMain;
    public static CardController mySup;

    //EnemyCard
    public static int enemyMainCardId;
    public static CardController enemyMain;
    public static CardController enemySup;
    public static int enemySupId;

    //SupportCard
    public static bool notSupport;

    //Monster
    public bool monster;
    public bool enemyMonster;

    //予想の勝敗数
    public static int winNum;
    public static int loseNum;

    BattleSetupState setupState;
    BattleCardSelectState cardSelectState;
    BattleSupportSelectState supportSelectState;
    BattlePlayerDrawState playerDrawState;
    BattleCardFightPhase CardsFightPhase;

    BattleStateBase currentState;

    [SerializeField]
    Hand hand;

    public BattleCardSelectState CardSelectState => cardSelectState;
    public BattleSupportSelectState SupportSelectState => supportSelectState;
    public BattleCardFightPhase ButtleCardsFightPhase => CardsFightPhase;
    public BattlePlayerDrawState PlayerDrawState => playerDrawState;

    public Hand Hand => hand;

    //ゲームスタート
    public void StartGame()
    {
        Debug.Log("StartGame");

        setupState = new BattleSetupState(this);
        playerDrawState = new BattlePlayerDrawState(this);
        cardSelectState = new BattleCardSelectState(this);
        supportSelectState = new BattleSupportSelectState(this);
        CardsFightPhase = new BattleCardFightPhase(this);

        ChangeState(setupState);
    }

    //ゲームの状態を変更
    public void ChangeState(BattleStateBase newState)
    {
        currentState = newState;
        // Only OnEnter runs; the outgoing state gets no exit call. A state may call ChangeState
        // from its own OnEnter, as setup does, and the nested state then becomes current.
        currentState.OnEnter();
    }

    void Update()
    {
        if (currentState != null)
        {
            currentState.OnUpdate();

            //ルームの人数をカウント
            int count = 0;
            foreach (var p in PhotonNetwork.PlayerList)
            {
                count += 1;
            }

            //ルームにプレイヤーが一人しかいなかったら(相手が切断したら)
            if(count == 1)
            {

                FinishGame();
            }

        }
    }

    //マルチプレイ用終了メソッド
    public void FinishGame()
    {
        //プレイヤーが切断
        PhotonNetwork.Disconnect();

        //ホームに戻る
        SceneManager.LoadScene("home");
    }

    //一回ゲームが終わった時にStateを初期化する
    public void Finish()
    {

        setupState = null;
        playerDrawState = null;
        cardSelectState = null;
        supportSelectState = null;
        CardsFightPhase = null;
        // With currentState null, Update skips both the state calls and the player-count check
        // until StartGame runs again.
        currentState = null;

        Debug.Log("Finish");
    }
}
