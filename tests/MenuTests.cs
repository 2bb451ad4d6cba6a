/*
 * Drives the home, deck-edit and pack scenes through the Play and Host helpers, then checks the
 * shared MyDeck lists, scene changes and on-screen texts. Each test begins with Play.Start, so the
 * starting deck of 15 cards, 21 owned cards and 5 support cards comes from the scene being loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Finds a card's area through its grandparent object, so each card must sit in a container
    /// placed directly under the object named after the area.
    /// </summary>
    static CardController[] Controllers(string area) =>
        Object.FindObjectsOfType<CardController>().Where(c => c.transform.parent.parent.gameObject.name == area).ToArray();

    static string[] Cards(string area) => Controllers(area).Select(c => c.model.name).ToArray();

    [Fact]
    public void ToBattleNeedsExactlyFifteenDeckCards()
    {
        Play.Start("home");
        Assert.Equal((15, 21, 5), (MyDeck.myDeck.Count, MyDeck.myCards.Count, MyDeck.mySupport.Count));
        // With 14 cards the ToBattle click must leave the scene on home.
        MyDeck.myDeck.RemoveAt(0);
        Play.Do("click ToBattle");
        Assert.Equal("home", Host.SceneName);
        // Adding id 0 restores the count to 15, which is all the ToBattle check needs.
        MyDeck.myDeck.Add(0);
        Play.Do("click ToBattle");
        Assert.Equal("Battle", Host.SceneName);
    }

    [Fact]
    public void DeckEditMovesCardsWithinTheLimits()
    {
        Play.Start("home");
        Play.Do("click ToDeck");
        Assert.Equal("88 / 100", Play.Text("TotalCost"));
        // The deck already holds 15 cards, so this drop is refused and the count, stock size and
        // cost stay the same.
        Play.Do("drag StockArea 1 DeckArea");
        Assert.Equal((15, 21, "88 / 100"), (MyDeck.myDeck.Count, Cards("StockArea").Length, Play.Text("TotalCost")));

        // Sending a deck card back lowers the cost from 88 to 86, so that card cost 2.
        Play.Do("drag DeckArea 1 StockArea");
        Assert.Equal((14, 22, "86 / 100"), (MyDeck.myDeck.Count, Cards("StockArea").Length, Play.Text("TotalCost")));
        // With 22 cards in stock, index 22 picks no card, so nothing moves.
        Play.Do("drag StockArea 22 DeckArea");
        Assert.Equal((14, "86 / 100", 22), (MyDeck.myDeck.Count, Play.Text("TotalCost"), Cards("StockArea").Length));

        // The deck grows to 15 but the cost stays at 86.
        Play.Do("drag StockArea 9 DeckArea");
        Assert.Equal((15, "86 / 100", 21), (MyDeck.myDeck.Count, Play.Text("TotalCost"), Cards("StockArea").Length));
        Assert.Equal(new[] { "おじさん", "おじさん", "おじさん", "男", "男", "女", "女", "スマホ", "スマホ", "スマホ", "スマホ" }, Cards("DeckArea").Take(11));

        Play.Do("drag DeckArea 15 StockArea");
        Play.Do("drag StockArea 6 DeckArea");
        Assert.Equal((15, "73 / 100"), (MyDeck.myDeck.Count, Play.Text("TotalCost")));
        Play.Do("click DeckCount");
        Assert.Equal("15", Play.Text("DeckSize"));

        // A deck card whose movement the controller took away is refused by both drop targets.
        CardController card = Controllers("DeckArea")[0];
        card.move = false;
        // Runs one frame so the card's changed move flag is in place before the drops are called
        // directly.
        Host.Frame(0.03f);
        var drop = new UnityEngine.EventSystems.PointerEventData { pointerDrag = card.gameObject };
        GameObject.Find("DeckArea").GetComponent<DropDeckCardPlace>().OnDrop(drop);
        GameObject.Find("StockArea").GetComponent<DropDeckCardDown>().OnDrop(drop);
        // MyDeck.sumCost still holds the 73 shown after the swap.
        Assert.Equal((15, 21, 73), (MyDeck.myDeck.Count, MyDeck.myCards.Count, MyDeck.sumCost));
    }

    [Fact]
    public void ExplanationPageShowsTheChosenCard()
    {
        Play.Start("pack");
        Play.Do("click Card2");
        // Reads the Name, Effect, Power and Explain labels in that order.
        Assert.Equal(new[] { "女", "パワー+1500×(1〜10)", "2000", "運次第で大きく化ける。" }, new[] { "Name", "Effect", "Power", "Explain" }.Select(Play.Text));
        Play.Do("click returnHome");
        Assert.Equal("home", Host.SceneName);
    }
}
