/*
 * xUnit tests that play matches against a second room-server connection acting as the opponent.
 * Each test waits on the battle state with Battle.Until and acts through Program-style commands
 * via Play.Do. It then checks scene names, label texts, the static MyDeck and BattleSystem values,
 * and the raw lines the opponent's stream receives.
 */
using System.IO;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void MatchingStartsTheGameOnceTwoPlayersAreInAndSetupDeals()
    {
        Battle.Start();
        // With one player in the room, ten frames of 0.1 s leave the matching text shown and no
        // battle state.
        for (int i = 0; i < 10; i++) Host.Frame(0.1f);
        Assert.Equal(("Matching...", null), (Play.Text("MatchingText"), Battle.State()));
        Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        Assert.Null(GameObject.Find("Matching"));
        // The 15-card deck is dealt as 3 cards in hand and 12 left in the deck, alongside 5
        // support cards.
        Assert.Equal((3, 3, 12, 5), (MyDeck.handCards.Count, Battle.Cards("Hand").Length, MyDeck.buttleDeck.Count, MyDeck.supportHand.Count));

        Play.Do("click Leave");
        // Leaving goes home and empties the player list.
        Assert.Equal(("home", 0), (Host.SceneName, PhotonNetwork.PlayerList.Length));
    }

    [Fact]
    public void ASecondMatchInOneRunHoldsOnlyItsOwnHand()
    {
        Battle.Start();
        Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        Play.Do("click Leave");
        // The old opponent's connection is closed before the second match, which must hold exactly
        // the three hand cards from MyDeck and none from the first match.
        Battle.opponent.Close();
        Play.Do("click ToBattle");
        Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        Assert.Equal(Battle.Cards("Hand").Select(c => c.model.cardId).Order(), MyDeck.handCards.Order());
        Assert.Equal(3, MyDeck.handCards.Count);
    }

    [Fact]
    public void ADeckCostingOverOneHundredTripsProtectCheat()
    {
        // The deck is fifteen copies of card 5.
        Battle.Start(Enumerable.Repeat(5, 15).ToArray());
        Battle.Join();
        Battle.Until(() => ProtectCheat.instance.isCheat);
        Assert.True(ProtectCheat.instance.isCheat2);
    }

    [Fact]
    public void ACardDroppedOnPutAreaReachesTheOpponent()
    {
        Battle.Start();
        Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        // Dropping on Background leaves all three cards in hand, so only a drop on PutArea plays
        // one.
        Play.Do("drag Hand 1 Background");
        Assert.Equal(3, Battle.Cards("Hand").Length);
        int id = Battle.Cards("Hand")[0].model.cardId;
        Play.Do("drag Hand 1 PutArea");
        Assert.Equal((2, id), (Battle.Cards("Hand").Length, Battle.Cards("PutArea").Single().model.cardId));

        // The opponent first reads its own join reply, "joined 2" followed by the local actor
        // number. It then reads the local player's properties as two separate props lines, Card
        // and then SendCard, one line per property set.
        var reader = new StreamReader(Battle.opponent.GetStream());
        string actor = PhotonNetwork.LocalPlayer.ActorNumber.ToString();
        Assert.Equal("joined 2 " + actor, reader.ReadLine());
        Assert.Equal($"props {actor} {{\"Card\":{id}}}", reader.ReadLine());
        Assert.Equal($"props {actor} {{\"SendCard\":true}}", reader.ReadLine());
    }

    [Fact]
    public void OnACardSelectTimeoutTheFirstHandCardFights()
    {
        Battle.Start();
        Player enemy = Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        int first = MyDeck.handCards[0];
        Battle.Choose(enemy, 0, 10000);
        Battle.Until(() => Battle.State() == "BattleSupportSelectState");
        Play.Do("click NotUse");
        Battle.Until(() => Battle.State() == "BattleCardFightPhase");
        // No card was dragged, so after the selection times out the first hand card fights as
        // myMain.
        Assert.Equal((first, first), (BattleSystem.myMain.model.cardId, Battle.Cards("MyField").Single().model.cardId));
    }

    static void Fight(string result, int myPower, int enemyPower)
    {
        // This waits until MyResult has text, then compares the result with both main cards'
        // powers.
        Battle.Until(() => !string.IsNullOrEmpty(Play.Text("MyResult")));
        Assert.Equal((result, myPower, enemyPower), (Play.Text("MyResult"), BattleSystem.myMain.model.power, BattleSystem.enemyMain.model.power));
    }

    [Fact]
    public void FightsApplyEffectsSupportsAndTallyUntilSevenPoints()
    {
        Battle.Start(Enumerable.Repeat(0, 15).ToArray());
        Player enemy = Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");

        // 男 against a man takes 2000, モンスター gives 5000, 妨害 takes 3000: 3000 against 4000.
        Battle.Choose(enemy, 1, 1002);
        Play.Do("drag Hand 1 PutArea");
        Battle.Until(() => Battle.State() == "BattleSupportSelectState");
        Play.Do("drag SupportHand 5 PutAreaSup");
        Fight("Lose", 3000, 4000);
        // After a loss winNum stays 0 and the enemy slider reads 1.
        Assert.Equal((0, 1f), (BattleSystem.winNum, GameObject.Find("EnemySlider").GetComponent<UnityEngine.UI.Slider>().value));

        // Next round: the monster's 3000 penalty, and the opponent's スマホ on its shared roll of 0.
        Battle.Until(() => Battle.State() == "BattlePlayerDrawState");
        Assert.Equal("Draw Phase", Play.Text("TopicText"));
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        // The deck shows 11: the 12 left after the deal, minus one draw.
        Assert.Equal(("11", 3), (Play.Text("Deck"), Battle.Cards("Hand").Length));
        Assert.Empty(Battle.Cards("PutArea"));
        Battle.Choose(enemy, 3, 10000, 0);
        Play.Do("drag Hand 1 PutArea");
        Battle.Until(() => Battle.State() == "BattleSupportSelectState");
        Play.Do("click NotUse");
        Fight("Win", 0, -100000);

        // A draw at 6 points, with no support chosen in time, gives both a point and ends the game.
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        // winNum is set to 6 directly. The draw then brings the totals to 7 against 2, since the
        // opponent also holds its point from the first loss.
        BattleSystem.winNum = 6;
        Battle.Choose(enemy, 0, 10000);
        Play.Do("drag Hand 1 PutArea");
        Fight("Draw", 3000, 3000);
        Battle.Until(() => GameObject.Find("FinishPanel") != null);
        Assert.Equal(new[] { "Win", "7", "2" }, new[] { "Result", "WinNum", "LoseNum" }.Select(Play.Text));
        Battle.Until(() => Host.SceneName == "home");
        Assert.Empty(PhotonNetwork.PlayerList);
    }

    [Fact]
    public void TheOpponentLeavingSendsThePlayerHome()
    {
        Battle.Start();
        Battle.Join();
        Battle.Until(() => Battle.State() == "BattleCardSelectState");
        // Closing the opponent's raw connection alone is enough to send the player home with an
        // empty player list.
        Battle.opponent.Close();
        Battle.Until(() => Host.SceneName == "home");
        Assert.Empty(PhotonNetwork.PlayerList);
    }
}
