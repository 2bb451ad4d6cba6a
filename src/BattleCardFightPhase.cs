/*
 * Resolves one round's fight between the two placed main cards as a timed chain of steps. OnEnter
 * shows both cards, reads the opponent's card ids from Photon custom properties and arms next1.
 * OnUpdate then runs each NextN once TimeController.seconds drops to zero; each step clears its
 * own flag, arms the next one and usually sets a new pause. The steps apply each side's main-card
 * effect, reveal and apply support cards, compare power, and check for seven points. The round
 * then either returns to PlayerDrawState or leaves to the home scene, while the up and down flags
 * carry effect results from the effect methods to UpDown.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleCardFightPhase : BattleStateBase
{
	//メッソド一つにつきBool（初期化済み）
	//1.結果を見せる

	bool next1;
	bool next2;
	bool next3;
	bool next4;
	bool next5;
	bool next6;
	bool next7;
	bool next8;

	/// <summary>
	/// Set by GetSevenPoint when a side reaches seven; OnUpdate then calls LeaveGame once the
	/// ten-second pause has run out.
	/// </summary>
	bool finishGame;

	/// <summary>
	/// These pick the indicators and sounds UpDown plays; each effect method resets all four before
	/// setting them.
	/// </summary>
	bool myUp;
	bool myDown;
	bool enemyUp;
	bool enemyDown;

	public BattleCardFightPhase(BattleSystem owner): base(owner)
    {

    }

    public override void OnEnter()
    {
        Debug.Log("ButtleCardFightPhase");
	    // Stops the shared countdown at zero for this phase.
	    CountDownTimer.time = 0;
	    next1 = false;
	    next2 = false;
	    next3 = false;
	    next4 = false;
	    next5 = false;
	    next6 = false;
	    next7 = false;
	    next8 = false;
	    finishGame = false;
	
	    GameObject UIManager = GameObject.Find("UIManager");
	    UIController uiController = UIManager.GetComponent<UIController>();
        uiController.InactiveSupportErea();
        uiController.ActiveNotUse();
        uiController.InactiveSupportHand();
        
        // Only logs each player's main card id.
        foreach (Player player in PhotonNetwork.PlayerList)
        {
            Debug.Log(string.Format("{0}({1})", player.NickName, player.GetCard()));
        }
        GameManager.instance.CreateCard(BattleSystem.myMain.model.cardId, uiController.myBattleFeild);

        // With two players this loop sees only the opponent; with more players, the last one
        // listed supplies the ids.
        Player[] players = PhotonNetwork.PlayerListOthers;
        foreach (Player player in players) 
        {
            BattleSystem.enemyMainCardId = player.GetCard();
            BattleSystem.enemySupId = player.GetSupporttCard();
        }
        GameManager.instance.CreateCard(BattleSystem.enemyMainCardId, uiController.enemyBattleFeild);
        
        // Pause before Next1 applies the first effect.
        TimeController.seconds = 1.5f;

        next1 = true;

    }

	//これら一つのメソッドがすべてのメソッドだと思ってやればいい
	void Next1(){
		Debug.Log("Next1");
		next1 = false;



		MyChangeEffectMain(BattleSystem.myMain,BattleSystem.enemyMain);
		TimeController.seconds = 2;
		BattleSystem.myMain.view.Show (BattleSystem.myMain.model);
		BattleSystem.enemyMain.view.Show (BattleSystem.enemyMain.model);
		UpDown();
		next2 = true;
	}

	/// <summary>
	/// Same as Next1 for the opponent's main card; it runs after Next1, so both effects stack on
	/// powers that may already have changed.
	/// </summary>
	void Next2(){
		Debug.Log("Next2");
		next2 = false;



		EnemyChangeEffectMain(BattleSystem.myMain, BattleSystem.enemyMain);
		TimeController.seconds = 2;
		BattleSystem.enemyMain.view.Show (BattleSystem.enemyMain.model);
		BattleSystem.myMain.view.Show (BattleSystem.myMain.model);
		UpDown();
		next3 = true;
	}
	
	/// <summary>
	/// Clears the local sent flags so the next round's select states wait for a fresh send, then
	/// places both support cards on the field.
	/// </summary>
	void Next3(){
		Hand.SendFalse();
		SupportHand.SupportSendFalse();
		
		Debug.Log("Next3");
		next3 = false;
        GameObject UIManager = GameObject.Find("UIManager");
	    UIController uiController = UIManager.GetComponent<UIController>();
		if (!BattleSystem.notSupport)
		{
		    GameManager.instance.CreateCard(BattleSystem.mySup.model.cardId, uiController.mySupFeild);
		}
		
		// 10000 is the id NotUseSupport sends when a player plays no support card, so enemySup is
		// cleared and Next5 skips the effect unless enemyMonster is set.
		if (BattleSystem.enemySupId != 10000)
		{
		    GameManager.instance.CreateCard (BattleSystem.enemySupId, uiController.enemySupFeild);
		}
		else
		{
		    BattleSystem.enemySup = null;
		}
		TimeController.seconds = 1.5f;
		next4 = true;
	}

	void Next4()
	{
		Debug.Log("Next4");
		next4 = false;
		GameObject battleSystemObject = GameObject.Find("BattleSystem");
	    BattleSystem battleSystem = battleSystemObject.GetComponent<BattleSystem>();
		// Runs even without a support card when monster is set, so last round's 1003 penalty is
		// still charged; when skipped, no pause is set and Next5 runs in the same frame.
		if (!BattleSystem.notSupport || battleSystem.monster)
		{
		    MyChangeSup(BattleSystem.mySup, BattleSystem.enemySup);
		    BattleSystem.enemyMain.view.Show (BattleSystem.enemyMain.model);
		    BattleSystem.myMain.view.Show (BattleSystem.myMain.model);
			UpDown();
		    TimeController.seconds = 2;
		}
		next5 = true;
	}
	void Next5() {
		Debug.Log("Next5");
		next5 = false;
		
		GameObject battleSystemObject = GameObject.Find("BattleSystem");
	    BattleSystem battleSystem = battleSystemObject.GetComponent<BattleSystem>();
		// Mirror of Next4 for the opponent, keyed on the received support id and enemyMonster.
		if(BattleSystem.enemySupId != 10000 || battleSystem.enemyMonster) {
	        EnemyChangeSup (BattleSystem.mySup, BattleSystem.enemySup);
	        BattleSystem.enemyMain.view.Show (BattleSystem.enemyMain.model);
	        BattleSystem.myMain.view.Show (BattleSystem.myMain.model);
			UpDown();
			TimeController.seconds = 2;
		}
		next6 = true;
	}

	void Next6(){
		Debug.Log("Next6");
		next6 = false;
		// Scores the round only after all four effect steps have changed power.
		CardBattle ();
		TimeController.seconds = 3;
		next7 = true;
	}

	/// <summary>
	/// No pause is set here, so when the game goes on Next8 runs in the same frame.
	/// </summary>
	void Next7(){
		Debug.Log("Next7");
		next7 = false;

		GetSevenPoint();
		// At seven points the game ends through LeaveGame instead of going on to Next8.
		next8 = !finishGame;
	}

	void Next8(){
		Debug.Log("Next8");
		next8 = false;

		// Clears the field, the result banner and the local support card before the next round
		// starts at the draw state.
		GameObject UIManager = GameObject.Find("UIManager");
	    UIController uiController = UIManager.GetComponent<UIController>();
	    uiController.DeleatFieldCard();
	    uiController.ShowVictoryOrDefeat("Initialization");
		BattleSystem.mySup = null;
        Owner.ChangeState(Owner.PlayerDrawState);
	}

	//↑これら一つのメソッドがすべてのメソッドだと思ってやればいい
	public override void OnUpdate()
    {
	    // While a pause has between zero and one second left, hides the up and down indicators
	    // shown by UpDown.
	    if (TimeController.seconds <= 1 && TimeController.seconds != 0)
	    {
	        GameObject UIManager = GameObject.Find("UIManager");
	        UIController uiController = UIManager.GetComponent<UIController>();
	        uiController.UpDownInactive();
	    }
        // These checks run in order in one call. A step that sets no pause lets the next step run
        // in the same frame: with no support card on either side, Next4, Next5 and Next6 all run
        // together.
        if (TimeController.seconds <= 0 && next1)
        {
            Next1();
        }
        if (TimeController.seconds <= 0 && next2)
        {
            Next2();
        }
        if (TimeController.seconds <= 0 && next3)
        {
            Next3();
        }
        if (TimeController.seconds <= 0 && next4)
        {
            Next4();
        }
        if (TimeController.seconds <= 0 && next5)
        { 
            Next5();
        }
        if (TimeController.seconds <= 0 && next6)
        {
            Next6();
        }
        if (TimeController.seconds <= 0 && next7)
        {
            Next7();
        }
        if (TimeController.seconds <= 0 && next8)
        {
            Next8();
        }
        // Runs after the ten-second pause set by GetSevenPoint.
        if (TimeController.seconds <= 0 && finishGame)
        {
            LeaveGame();
        }
    }

	/// <summary>
	/// Compares final power. The higher side scores, and a tie scores for both: 5000 against 5000
	/// adds one to both winNum and loseNum. The sliders then mirror the new totals.
	/// </summary>
	public void CardBattle(){
	    GameObject UIManager = GameObject.Find("UIManager");
	    UIController uiController = UIManager.GetComponent<UIController>();
		if (BattleSystem.myMain.model.power > BattleSystem.enemyMain.model.power) {
			BattleSystem.winNum++;
			Debug.Log ("win");
			 uiController.ShowVictoryOrDefeat("Win");
		}
		if(BattleSystem.myMain.model.power < BattleSystem.enemyMain.model.power) {
			BattleSystem.loseNum++;
			Debug.Log ("lose");
			uiController.ShowVictoryOrDefeat("Lose");
		}
		if(BattleSystem.myMain.model.power == BattleSystem.enemyMain.model.power) {
			BattleSystem.winNum++;
			BattleSystem.loseNum++;
			Debug.Log ("Draw");
			uiController.ShowVictoryOrDefeat("Draw");
		}

		//UI関連
		GameObject mySliderObject = GameObject.Find("MySlider");
		MySlider mySlider = mySliderObject.GetComponent<MySlider>();
		mySlider.SetMySlider();

		GameObject enemySliderObject = GameObject.Find("EnemySlider");
		EnemySlider enemySlider = enemySliderObject.GetComponent<EnemySlider>();
		enemySlider.SetEnemySlider();
	}



	/// <summary>
	/// Ends the game when a total is exactly seven. Both totals at seven, which can happen after a
	/// tie scores for both, counts as a draw. Otherwise it returns without changing anything.
	/// </summary>
	public void GetSevenPoint(){
	    GameObject UIManager = GameObject.Find("UIManager");
	    UIController uiController = UIManager.GetComponent<UIController>();

		if(BattleSystem.winNum == 7 && BattleSystem.loseNum == 7)
		{
			Debug.Log ("Drow");
			uiController.VictoryOrDefeat("Draw");
		}
		else if(BattleSystem.winNum == 7)
		{
			Debug.Log ("Win");
			uiController.VictoryOrDefeat("Win");
		}
		else if(BattleSystem.loseNum == 7)
		{
			Debug.Log ("Lose");
			uiController.VictoryOrDefeat("Lose");
		}
		else{
			return;
		}

		uiController.FinishGame();
		TimeController.seconds = 10;
		finishGame = true;

	}

    void LeaveGame()
    {
        PhotonNetwork.Disconnect();
        SceneManager.LoadScene("home");
    }
    
    /// <summary>
    /// Plays the Attack sound for each rise flag and the Damage sound for each fall flag, with the
    /// matching indicator, as set by the last effect method.
    /// </summary>
    void UpDown () {
	    GameObject UIManager = GameObject.Find("UIManager");
	    UIController uiController = UIManager.GetComponent<UIController>();
		if (myUp) {
			uiController.MyUpActive();
			SoundManager.Instance.PlaySE(SESoundData.SE.Attack);
		}
		if (myDown) {
			uiController.MyDownActive();
			SoundManager.Instance.PlaySE(SESoundData.SE.Damage);
		}
		if(enemyUp) {
			uiController.EnemyUpActive();
			SoundManager.Instance.PlaySE(SESoundData.SE.Attack);
		}
		if(enemyDown) {
			uiController.EnemyDownActive();
			SoundManager.Instance.PlaySE(SESoundData.SE.Damage);
		}
	}
	/// <summary>
	/// Applies the local main card's effect by card id; id 0 and unlisted ids change nothing.
	/// Random rolls are also sent through Hand.SendRandNum so the opponent's EnemyChangeEffectMain
	/// can replay the same result.
	/// </summary>
	void MyChangeEffectMain (CardController myCard,CardController enemyCard) {
		int rand = 0;

		myUp = false;
		myDown = false;
		enemyUp = false;
		enemyDown = false;
		switch (myCard.model.cardId) {
		case 0://おじさん
			break;
		case 1://男
			if (enemyCard.model.man)
            {
                enemyCard.model.power -= 2000;
                Debug.Log(enemyCard.model.power);
				enemyDown = true;
			}
			break;
		case 2://女
			// Range(1, 11) gives 1 to 10, so power rises by 1500 to 15000; a roll of 4 adds 6000.
			rand = Random.Range (1, 11);
			Hand.SendRandNum (rand);
			myCard.model.power += rand * 1500;
			myUp = true;
			break;
		case 3://スマホ
			// Gives 0 or 1. A 0 sets power to -100000, so this side loses unless the other side is
			// as low.
			rand = Random.Range (0, 2);
			Hand.SendRandNum (rand);
			if (rand == 0) {
				myCard.model.power = -100000;
				myDown = true;
			}
			break;
		case 4://おじさん
			if (enemyCard.model.man) {
				myCard.model.power += 3000;
                myUp = true;
            }
			break;
		case 5://男
			if (enemyCard.model.smartphone)
            {
                myCard.model.power += 5000;
                myUp = true;

            }
			break;

		}

	}
	/// <summary>
	/// Mirror of MyChangeEffectMain from the opponent's side, keyed on the enemy card; it rolls
	/// nothing and uses the opponent's sent roll instead.
	/// </summary>
	void EnemyChangeEffectMain (CardController myCard, CardController enemyCard) {
		int rand = 0;
		myUp = false;
		myDown = false;
		enemyUp = false;
		enemyDown = false;

		Player[] players = PhotonNetwork.PlayerListOthers;
		foreach (Player player in players) 
		{
			// Reads the roll the opponent published in their own MyChangeEffectMain.
			rand = player.GetRandNum ();
		}

		switch (enemyCard.model.cardId) {
		case 0://おじさん
			break;
		case 1://男
			if (myCard.model.man)
            {
                myCard.model.power -= 2000;
                myDown = true;

            }
			break;
		case 2://女
			enemyCard.model.power += rand * 1500;
            enemyUp = true;

            break;
		case 3://スマホ
			if (rand == 0)
			{
				enemyCard.model.power = -100000;
				enemyDown = true;
			}
			break;
		case 4://おじさん
			if (myCard.model.man)
            {
                enemyCard.model.power += 3000;
                enemyUp = true;

            }
			break;
		case 5://男
			if (myCard.model.smartphone)
            {
                enemyCard.model.power += 5000;
                enemyUp = true;

            }
			break;
		}
	}

	/// <summary>
	/// First charges the -3000 owed from a 1003 played last round, then applies the local support
	/// card. 1001 adds 2000 to the own main card and 1002 takes 3000 from the enemy main card. 1003
	/// adds 5000 now and sets monster, so the next call takes 3000 back, a net gain of 2000.
	/// </summary>
	void MyChangeSup(CardController mySup, CardController enemySup) {
		GameObject battleSystemObject = GameObject.Find("BattleSystem");
	    BattleSystem battleSystem = battleSystemObject.GetComponent<BattleSystem>();
		myUp = false;
		myDown = false;
		enemyUp = false;
		enemyDown = false;

		if (battleSystem.monster)
		{
			BattleSystem.myMain.model.power -= 3000;
			myDown = true;
			battleSystem.monster = false;
		}

		// Null when no support card was placed; the monster penalty above still applies.
		if (mySup == null)
		{
			return;
		}
		switch (mySup.model.cardId) {
		case 1001:
			BattleSystem.myMain.model.power += 2000;
			myUp = true;
			break;
		case 1002:
			 BattleSystem.enemyMain.model.power -= 3000;
			enemyDown= true;
			break;
		case 1003:
			BattleSystem.myMain.model.power += 5000;
			myUp = true;
			battleSystem.monster = true;
			break;
		}
	}
	/// <summary>
	/// Mirror of MyChangeSup for the opponent's support card and enemyMonster.
	/// </summary>
	void EnemyChangeSup(CardController mySup, CardController enemySup) {
		GameObject battleSystemObject = GameObject.Find("BattleSystem");
	    BattleSystem battleSystem = battleSystemObject.GetComponent<BattleSystem>();
		myUp = false;
		myDown = false;
		enemyUp = false;
		enemyDown = false;

		if (battleSystem.enemyMonster)
		{
			BattleSystem.enemyMain.model.power -= 3000;
			enemyDown = true;
			battleSystem.enemyMonster = false;
		}

		if (enemySup == null)
		{
			return;
		}
		switch (enemySup.model.cardId) {
		case 1001:
			BattleSystem.enemyMain.model.power += 2000;
			enemyUp = true;
			break;
		case 1002:
			BattleSystem.myMain.model.power -= 3000;
			myDown = true;
			break;
		case 1003:
			BattleSystem.enemyMain.model.power += 5000;
			enemyUp = true;
			battleSystem.enemyMonster = true;
			break;
		}
	}
}
