using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine and the game keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player's scenes afresh and runs its frames and commands.
static class Play
{
    // Starts in top, as the player does, then loads the scene.
    public static void Start(string scene)
    {
        Scenes.Register();
        Host.Reset();
        typeof(MyDeck).GetField("firstInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        foreach (List<int> list in new[] { MyDeck.myDeck, MyDeck.myCards, MyDeck.mySupport }) list.Clear();
        foreach (string name in new[] { "top", scene })
        {
            SceneManager.LoadScene(name);
            Host.Frame(0);
            Host.Frame(0.03f);
        }
    }

    // Runs a player command, then two frames: one for the command's scene load, one for Start.
    public static string Do(string command)
    {
        string output = Program.Command(command);
        Host.Frame(0.03f);
        Host.Frame(0.03f);
        return output;
    }

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // A card's shown texts, as "name cost power".
    public static string Shown(CardController card) =>
        string.Join(" ", new[] { "Name", "Cost", "Power" }.Select(t => card.transform.Cast<Transform>().First(c => c.gameObject.name == t).GetComponent<Text>().text));
}
