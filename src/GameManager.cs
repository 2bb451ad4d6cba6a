/*
 * Keeps one GameManager that persists across scenes. Once StartGame runs, it reads the board
 * transforms from the UIController on the "UIManager" object and starts the BattleSystem.
 * CreateCard then instantiates a card under a given transform and compares that transform against
 * the cached ones to store the card in BattleSystem's static slots. StartGame must run before
 * CreateCard so these fields hold the board transforms.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


/// <summary>
/// ゲームマネージャ(動的な制御は一旦ここに書かせて頂きます。)
/// </summary>
public class GameManager : MonoBehaviour
{

    //カードのプレハブ
    [SerializeField]
    CardController cardPrefab;  


    //カードの生成場所
    Transform Hand;
    Transform myBattleFeild;
    Transform enemyBattleFeild;
    Transform mySupport;
    Transform enemySupport;

    /// <summary>
    /// Set by the first instance to wake. Later copies destroy themselves, so this keeps pointing
    /// at the survivor across scene loads.
    /// </summary>
    public static GameManager instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }





    public void StartGame()
    {
        //マネージャー取得
        GameObject UI = GameObject.Find("UIManager");
        UIController uicont = UI.GetComponent<UIController>();
        Hand = uicont.handey;
        myBattleFeild = uicont.myBattleFeild;
        enemyBattleFeild = uicont.enemyBattleFeild;
        mySupport = uicont.mySupFeild;
        enemySupport = uicont.enemySupFeild;


        //バトルマネージャー取得
        GameObject battleSystemObject = GameObject.Find("BattleSystem");
        BattleSystem battleSystem = battleSystemObject.GetComponent<BattleSystem>();
        battleSystem.StartGame();

    }


    /// <summary>
    /// Cards under Hand are created but not recorded; a new card on a recorded field replaces the
    /// previous one.
    /// </summary>
    public CardController CreateCard(int cardId,Transform trans)
    {

        CardController card =  Instantiate(cardPrefab, trans);
        card.Init(cardId);

          // These are separate ifs rather than else-if, so a transform equal to several cached
          // fields fills each matching slot.
          if(trans == myBattleFeild)
        {
            Debug.Log("BattleField");
            BattleSystem.myMain = card;
            Debug.Log(BattleSystem.myMain.model.cardId);

        }
          if (trans == enemyBattleFeild)
        {
            BattleSystem.enemyMain = card;
            Debug.Log(BattleSystem.enemyMain.model.cardId);
        }

          if (trans == mySupport)
        {
            BattleSystem.mySup = card;
        }

          if (trans == enemySupport)
        {
            BattleSystem.enemySup = card;

        }

        return card;
    }

}
