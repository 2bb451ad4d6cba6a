/*
 * Runs the game without a screen, driven by text commands. It registers the scenes that are built
 * in code, loads "top", and then loops forever: each pass steps Host.Frame with the real seconds
 * since the last pass and takes at most one queued stdin line. A background thread only moves
 * lines into a BlockingCollection, so all game code runs on this thread. "wait S" holds back
 * further commands for S seconds while frames keep running. Every other line goes to Command,
 * which calls button actions, replays the event system's drag sequence, or prints a snapshot from
 * Show.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The player: starts in top, runs about 30 frames a second and reads commands between frames.
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scenes.Register();
        SceneManager.LoadScene("top");
        // One frame with zero elapsed time runs before the clock starts, so the loaded scene has
        // been through a frame before any command is read.
        Host.Frame(0);
        var lines = new BlockingCollection<string>();
        // At the end of input a "quit" is queued, so the main loop returns rather than running on.
        // IsBackground lets the process exit while this thread is blocked in ReadLine.
        new Thread(() => { string line; while ((line = Console.ReadLine()) != null) lines.Add(line); lines.Add("quit"); }) { IsBackground = true }.Start();
        var clock = Stopwatch.StartNew();
        double last = 0, resume = 0;
        while (true)
        {
            double now = clock.Elapsed.TotalSeconds;
            // The delta is wall-clock time, so it includes the 33 ms sleep plus the time the last
            // command took.
            Host.Frame((float)(now - last));
            last = now;
            // While now is before resume, lines stay in the queue but frames go on. For example,
            // "wait 2" read at now = 5 sets resume = 7, so the next command runs on the first
            // frame at or after 7 s.
            if (now >= resume && lines.TryTake(out string line))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.FirstOrDefault() == "quit") return;
                // Invariant culture makes "0.5" parse the same in every locale. A "wait" without
                // exactly one argument falls through to Command, which prints the help line.
                if (words.FirstOrDefault() == "wait" && words.Length == 2) resume = now + double.Parse(words[1], CultureInfo.InvariantCulture);
                else Console.Write(Command(line));
            }
            Thread.Sleep(33);
        }
    }

    // One command: show, click NAME or drag FROM N TO. Returns what it prints.
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "show":
                return Show();
            case "click" when words.Length == 2:
                // GameObject.Find returns the first object from Host.Active whose name matches
                // exactly. A missing object and an object without a Button both give the same
                // message.
                Button button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button == null) return $"no active button {words[1]}\n";
                Host.Safely(button.onClick);
                return "";
            case "drag" when words.Length == 4 && int.TryParse(words[2], out int n):
                GameObject from = GameObject.Find(words[1]), to = GameObject.Find(words[3]);
                // N counts from 1 over every active object below FROM, at any depth, that has a
                // CardController, in Host.Active order. For example, "drag Hand 2 PutArea" takes
                // the second such card. An N of 0 or less, or past the last card, gives null and
                // the "no card" message.
                CardController card = from == null ? null : Host.Active().Where(go => Ancestors(go).Contains(from.transform))
                    .Select(go => go.GetComponent<CardController>()).Where(c => c != null).ElementAtOrDefault(n - 1);
                if (card == null) return $"no card {n} under {words[1]}\n";
                if (to == null) return $"no target {words[3]}\n";
                Drag(card.gameObject, to);
                return "";
            default:
                return "commands: show, click NAME, drag FROM N TO, wait SECONDS, quit\n";
        }
    }

    static IEnumerable<Transform> Ancestors(GameObject go)
    {
        for (Transform t = go.transform.parent; t != null; t = t.parent) yield return t;
    }

    // The event system's drag: begin at the card, drag onto the target, drop on the nearest drop handler, end.
    static void Drag(GameObject card, GameObject target)
    {
        // The mouse position is set to the card and then to the target, so handlers that read
        // Input.mousePosition see the same path as the event data.
        Input.mousePosition = card.transform.position;
        var data = new PointerEventData { pointerDrag = card, position = card.transform.position };
        foreach (var h in card.GetComponents<IBeginDragHandler>()) Host.Safely(() => h.OnBeginDrag(data));
        data.position = target.transform.position;
        Input.mousePosition = target.transform.position;
        foreach (var h in card.GetComponents<IDragHandler>()) Host.Safely(() => h.OnDrag(data));
        // The search walks up from the target to the first object that has any IDropHandler and
        // calls all of its handlers. If no ancestor has one, nothing gets a drop, but the end-drag
        // handlers still run.
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            var drops = t.gameObject.GetComponents<IDropHandler>();
            foreach (var h in drops) Host.Safely(() => h.OnDrop(data));
            if (drops.Length > 0) break;
        }
        foreach (var h in card.GetComponents<IEndDragHandler>()) Host.Safely(() => h.OnEndDrag(data));
    }

    // The scene, its texts, sliders and cards in tree order, the BGM and the sound effects since the last show.
    static string Show()
    {
        var s = new StringBuilder($"scene {Host.SceneName}\n");
        foreach (GameObject go in Host.Active())
        {
            // Anything inside a card is skipped, so a card's own Name, Cost and Power labels don't
            // print as separate lines. A card whose model is null prints nothing.
            if (Ancestors(go).Any(t => t.GetComponent<CardController>() != null)) continue;
            if (go.GetComponent<CardController>() is CardController card && card.model != null)
                s.Append($"  card in {go.transform.parent?.gameObject.name}: {card.model.name} cost {card.model.cost} power {card.model.power}\n");
            else if (go.GetComponent<Text>() is Text text) s.Append($"  {go.name}: {text.text}\n");
            else if (go.GetComponent<Slider>() is Slider slider) s.Append($"  {go.name}: {slider.value}\n");
        }
        foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
        {
            // Only a source that is playing and looping counts as BGM.
            if (source.isPlaying && source.loop) s.Append($"  BGM: {source.clip?.name}\n");
            if (source.oneShots.Count > 0) s.Append($"  SE: {string.Join(", ", source.oneShots.Select(a => a.name))}\n");
            // The one-shot list is cleared after each report, so every sound effect appears in one
            // show only.
            source.oneShots.Clear();
        }
        return s.ToString();
    }
}
