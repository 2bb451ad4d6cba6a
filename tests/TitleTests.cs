/*
 * Loads the top scene and checks two things: that cards built with GameManager.instance.CreateCard
 * show the data stored for their ids, and that the title music plays and the Start button opens
 * the home scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void CreateCardShowsTheCardsDataFromResources()
    {
        Play.Start("top");
        Transform canvas = GameObject.Find("Canvas").transform;
        GameManager.instance.CreateCard(5, canvas);
        GameManager.instance.CreateCard(1002, canvas);
        var cards = Object.FindObjectsOfType<CardController>();
        // The two cards are expected to be found in the order they were created.
        Assert.Equal(new[] { "男 20 5000", "妨害 0 0" }, cards.Select(Play.Shown));
        Assert.Equal("相手のメインカードのパワー-3000", cards[1].model.effect);
    }

    [Fact]
    public void TitlePlaysTheTitleTrackAndStartGoesHome()
    {
        Play.Start("top");
        // Single fails unless exactly one audio source is playing.
        AudioSource bgm = Object.FindObjectsOfType<AudioSource>().Single(a => a.isPlaying);
        Assert.Equal(("Title", true), (bgm.clip.name, bgm.loop));
        Play.Do("click Start");
        Assert.Equal("home", Host.SceneName);
    }
}
