/*
 * Central holder of battle-scene UI references, reached by the states through the UIManager
 * object. Its methods only toggle objects, set texts or destroy the children under a parent,
 * holding no state beyond the serialized references. Each field must be assigned in the inspector
 * before its method runs, since calls on a missing reference throw.
 */
using UnityEngine;
using UnityEngine.UI;

//UIの管理をする
public class UIController : MonoBehaviour
{
    //削除するオブジェクト
    //接続中のUI
    public GameObject ConnectingUIObj;

    //PutAreaのUI
    public GameObject PutAreaUIObj;

    //Matching
    public GameObject MatchingUIObj;
    //MyFiled
    public Transform myBattleFeild;
    //EnemyField
    public Transform enemyBattleFeild;
    //mySupField
    public Transform mySupFeild;
    //enemySupField
    public Transform enemySupFeild;
    //PutArea
    public Transform putArea;
    //SupportPutArea
    public Transform SupportPutArea;
    //Handey(捨て札)
    public Transform handey;

    //myUp
    public GameObject myUp;
    //myDown
    public GameObject myDown;
    //enemyUp
    public GameObject enemyUp;
    //enemyDown
    public GameObject enemyDown;

    //Topic
    public GameObject topicBack;
    public Text topicText;

    public GameObject Matching;

    //VictoryOrDefeatセッティング
    public Text myVictoryOrDefeat;
    public Text enemyVictoryOrDefeat;

    //FinishPanel
    public GameObject finishPanel;
    public Text loseNumText;
    public Text winNumText;
    public Text victoryOrDefeat;

    public GameObject leaveButton;

    //サポートエリア
    public GameObject SupportErea;

    //サポートカード配置エリア
    public GameObject NotUse;
    //Supportカードの配置
    public Transform SupportHand;

    //接続中を表示
    public void ActiveConnectingPanel()
    {
        //アクティブに
        ConnectingUIObj.SetActive(true);
    }

    //接続UIを非アクティブに
    public  void InactiveConnectingPanel()
    {
        //非アクティブに
        ConnectingUIObj.SetActive(false);
    }

    //PutAreaをアクティブに
    public void ActivePutArea()
    {
        PutAreaUIObj.SetActive(true);
    }

    public void InactivePutArea()
    {
        // Turned off on entry to the support phase and on again by the draw phase.
        PutAreaUIObj.SetActive(false);
    }

    //配置されたカードを削除
    public void DestroyPutArea()
    {
        // Destroy takes effect at the end of the frame, so the children still count until then.
        foreach (Transform child in putArea)
        {
            Destroy(child.gameObject);
        }
    }

    //配置されたサポートカードを破壊
    public void DestroySupportPutArea()
    {
        // Same deferred destruction as DestroyPutArea, applied to the support put area.
        foreach (Transform child in SupportPutArea)
        {
            Destroy(child.gameObject);
        }
    }

    //マッチングをアクティブに
    public void ActiveMatching()
    {
        MatchingUIObj.SetActive(true);
    }

    //マッチングを非アクティブに
    public void InactiveMatching()
    {
        MatchingUIObj.SetActive(false);
    }

    //カードの削除（Field）
    public void DeleatFieldCard()
    {
        // Clears both players' battle and support fields in one call.
        foreach(Transform child in myBattleFeild)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in enemyBattleFeild)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in mySupFeild)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in enemySupFeild)
        {
            Destroy(child.gameObject);
        }
    }

    //myUpをアクティブに
    public void MyUpActive()
    {
        myUp.SetActive(true);
    }

    //myDownをアクティブに
    public void MyDownActive()
    {
        myDown.SetActive(true);
    }

    //「enemyUp」をアクティブに
    public void EnemyUpActive()
    {
        enemyUp.SetActive(true);
    }

    //「enemyDown」をアクティブに
    public void EnemyDownActive()
    {
        enemyDown.SetActive(true);
    }

    //「Up Down」を非アクティブに
    public void UpDownInactive()
    {
        // Hides all four markers at once; each show method sets only one.
        myUp.SetActive(false);
        myDown.SetActive(false);
        enemyUp.SetActive(false);
        enemyDown.SetActive(false);
    }

    //トピックをactive
    public void ShowTopic(string topic)
    {
        topicBack.SetActive(true);
        // The banner stays up until HideTopic; the phase states hide it once their timer reaches
        // the last second.
        topicText.text = topic;
    }

    //トピックをinactive
    public void HideTopic()
    {
        topicBack.SetActive(false);
    }

    //MatchingのUIを非アクティブ
    public void INactiveMatching()
    {
        // Acts on the Matching field, separate from MatchingUIObj used by InactiveMatching.
        Matching.SetActive(false);
    }

    /// <summary>
    /// Win and Lose set opposite texts on the two labels, Draw sets both to Draw, Initialization
    /// clears both, and any other string leaves them unchanged.
    /// </summary>
    public void ShowVictoryOrDefeat(string victoryOrDefeat)
    {
        //WinOrLose
        if(victoryOrDefeat == "Win")
        {
            myVictoryOrDefeat.text = "Win";
            enemyVictoryOrDefeat.text = "Lose";
        }
        else if(victoryOrDefeat == "Lose")
        {
            myVictoryOrDefeat.text = "Lose";
            enemyVictoryOrDefeat.text = "Win";
        }
        else if(victoryOrDefeat == "Draw")
        {
            myVictoryOrDefeat.text = "Draw";
            enemyVictoryOrDefeat.text = "Draw";
        }
        else if(victoryOrDefeat == "Initialization")
        {
            myVictoryOrDefeat.text = null;
            enemyVictoryOrDefeat.text = null;
        }
    }

    //ゲーム終了
    public void FinishGame()
    {
        
        // Shows the static tallies from BattleSystem, which BattleSetupState resets to 0 at each
        // match start.
        finishPanel.SetActive(true);

        //勝敗数
        winNumText.text = BattleSystem.winNum.ToString();
        loseNumText.text = BattleSystem.loseNum.ToString();
    }

    //ゲーム終了の非アクティブ化
    public void InActiveFinishPanel()
    {
        finishPanel.SetActive(false);
    }

    //Win,Lose,Draw
    public void VictoryOrDefeat(string VOD)
    {
        // Sets the finish panel's result text, unlike ShowVictoryOrDefeat which sets the two
        // in-battle labels.
        victoryOrDefeat.text = VOD;
    }

    public void InactiveLeaveButton()
    {
        leaveButton.SetActive(false);
    }

    public void ActiveLeaveButton()
    {
        leaveButton.SetActive(true);
    }

    //サポートエリアのアクティブ・非アクティブ
    public void ActiveSupportErea()
    {
        // BattleSupportSelectState turns this on at the start of the support phase.
        SupportErea.SetActive(true);
    }

    public void InactiveSupportErea()
    {
        SupportErea.SetActive(false);
    }

    //サポートカード配置エリアのアクティブ・非アクティブ
    public void ActiveSupportPutArea()
    {
        // SupportPutArea is a Transform, so its GameObject is toggled.
        SupportPutArea.gameObject.SetActive(true);
    }

    public void InactiveSupportPutArea()
    {
        SupportPutArea.gameObject.SetActive(false);
    }

    public void ActiveNotUse()
    {
        NotUse.SetActive(true);
    }

    public void InactiveNotUse()
    {
        // BattlePlayerDrawState's Next hides this when leaving the draw phase.
        NotUse.SetActive(false);
    }

    //捨て札の配置
    public void ActiveHandey()
    {
        // BattleSupportSelectState hides this on entry.
        handey.gameObject.SetActive(true);
    }

    public void InactiveHandey()
    {
        handey.gameObject.SetActive(false);
    }

    //サポートカードの配置
    public void ActiveSupportHand()
    {
        // Here SupportHand is the Transform field, not the SupportHand class.
        SupportHand.gameObject.SetActive(true);
    }

    public void InactiveSupportHand()
    {
        SupportHand.gameObject.SetActive(false);
    }
}
