/*
 * Builds every scene in code and registers each builder in Host.Scenes under the name that
 * SceneManager.LoadScene is given. Builders make objects with Obj, attach scripts with Add, which
 * fills their fields by reflection from the properties of an anonymous object, and wire each
 * Button.onClick to a script method. The card prefab is built once and kept in a static field; Top
 * hands it to GameManager. Battle passes GameManager.instance to its scripts as it stands when
 * that scene is built. Slot positions are chosen to match the y = 756 split between deck and
 * stock.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// An inspector OnClick: one project method per button.
public class Button : MonoBehaviour
{
    /// <summary>
    /// Only the builders below assign this. Program's click command invokes it.
    /// </summary>
    public Action onClick;
}

// The game's scenes, built in code with the names, hierarchy and inspector values the scripts expect.
public static class Scenes
{
    /// <summary>
    /// The prefab is kept in a static field, so it outlives scene loads. The ??= in Register makes
    /// repeated calls reuse the first prefab.
    /// </summary>
    static CardController cardPrefab;

    public static void Register()
    {
        cardPrefab ??= CardPrefab();
        Host.Scenes["top"] = Top;
        Host.Scenes["home"] = Home;
        Host.Scenes["DeckEdit"] = DeckEdit;
        Host.Scenes["pack"] = Pack;
        Host.Scenes["Battle"] = Battle;
    }

    /// <summary>
    /// The position is set after parenting, so x and y are local to the parent. SetActive comes
    /// last, after the object is already placed. For example, Deck3 at (200, 50) under DeckArea at
    /// (0, 900) sits at world (200, 950).
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The lookup matches the field name exactly and finds public or non-public instance fields,
    /// but not private fields declared on a base class. A name with no match gives a null
    /// FieldInfo, and the SetValue call then throws.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    // Adds a component with its inspector fields, given as the properties of an anonymous object.
    static T Add<T>(GameObject go, object fields = null) where T : Component
    {
        T component = go.AddComponent<T>();
        // Each property name of the anonymous object must equal a field name on the component. A
        // null fields argument adds the component and sets nothing.
        foreach (PropertyInfo p in fields?.GetType().GetProperties() ?? new PropertyInfo[0])
            Set(component, p.Name, p.GetValue(fields));
        return component;
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true) =>
        Add<Text>(Obj(name, parent, active: active), new { text });

    /// <summary>
    /// The script T and the Button share one object. The click lambda captures that T instance, so
    /// a click calls the method on this exact component. T is returned so callers can set more
    /// fields on it, as DeckCount and LeaveRoom do.
    /// </summary>
    static T Button<T>(string name, Transform parent, Action<T> click) where T : Component
    {
        GameObject go = Obj(name, parent);
        T target = go.AddComponent<T>();
        go.AddComponent<Button>().onClick = () => click(target);
        return target;
    }

    static CardController CardPrefab()
    {
        // Each card's child labels get fixed names (Name, Cost, Effect, Power, Explain), so every
        // copy has the same children.
        GameObject card = Host.Prefab(new GameObject("Card"));
        CardView view = Add<CardView>(card, new
        {
            nameText = Label("Name", card.transform),
            costText = Label("Cost", card.transform),
            effectText = Label("Effect", card.transform),
            powerText = Label("Power", card.transform),
            icon = Add<Image>(Obj("Icon", card.transform)),
            explainText = Label("Explain", card.transform),
        });
        CardMovement movement = Add<CardMovement>(card);
        Add<Card>(card);
        Add<CanvasGroup>(card);
        // CardController points at the view and movement on the prefab itself. Instantiate maps
        // those references to the matching components of each copy.
        return Add<CardController>(card, new { view, movement });
    }

    static void Top()
    {
        GameObject sound = Obj("SoundManager", null);
        // Both AudioSources sit on one object. Each enum value gets a clip named after it, so Show
        // prints enum member names for BGM and sound effects.
        Add<SoundManager>(sound, new
        {
            bgmAudioSource = Add<AudioSource>(sound),
            seAudioSource = Add<AudioSource>(sound),
            bgmSoundDatas = Enum.GetValues<BGMSoundData.BGM>().Select(b => new BGMSoundData { bgm = b, audioClip = new AudioClip(b.ToString()) }).ToList(),
            seSoundDatas = Enum.GetValues<SESoundData.SE>().Select(s => new SESoundData { se = s, audioClip = new AudioClip(s.ToString()) }).ToList(),
        });
        Add<ProtectCheat>(Obj("ProtectCheat", null));
        Add<GameManager>(Obj("GameManager", null), new { cardPrefab });
        Add<StartBGM>(Obj("StartBGM", null));
        Transform canvas = Obj("Canvas", null).transform;
        Label("Title", canvas, "Card Battle");
        // The Start button calls returnHome.toGameScene.
        Button<returnHome>("Start", canvas, c => c.toGameScene());
    }

    static void Home()
    {
        Add<MyDeck>(Obj("MyDeck", null));
        Transform canvas = Obj("Canvas", null).transform;
        Button<ToDeck>("ToDeck", canvas, c => c.toGameScene());
        Button<ToBattle>("ToBattle", canvas, c => c.toGameScene());
        Button<toPack>("toPack", canvas, c => c.toGameScene());
        Button<returnTop>("returnTop", canvas, c => c.toGameScene());
    }

    // The deck slots lie above y = 756 and the stock slots below it.
    static void DeckEdit()
    {
        Transform canvas = Obj("Canvas", null).transform;
        GameObject deck = Obj("DeckArea", canvas, 0, 900);
        Add<DropDeckCardPlace>(deck);
        GameObject stock = Obj("StockArea", canvas, 0, 300);
        Add<DropDeckCardDown>(stock);
        var manager = Add<DeckEditManager>(Obj("DeckEditManager", null), new { cost = Label("TotalCost", canvas) });
        // The fifteen deck slots form a row of 8 and a row of 7: x = (i - 1) % 8 * 100, y = +50
        // for i ≤ 8 and -50 after. For example, i = 10 gives (100, -50), world (100, 850), still
        // above 756. Stock slots sit at world y 300.
        for (int i = 1; i <= 15; i++)
            Set(manager, "deckCardTrans" + i, Obj("Deck" + i, deck.transform, (i - 1) % 8 * 100, i <= 8 ? 50 : -50).transform);
        for (int i = 1; i <= 6; i++)
            Set(manager, "stockCardTrans" + i, Obj("Stock" + i, stock.transform, (i - 1) * 100, 0).transform);
        // DeckCount's deckText is the separate DeckSize label, not a Text on the button object.
        Set(Button<DeckCount>("DeckCount", canvas, c => c.ShowCardCount()), "deckText", Label("DeckSize", canvas));
        Button<returnHome>("returnHome", canvas, c => c.toGameScene());
    }

    static void Pack()
    {
        Transform canvas = Obj("Canvas", null).transform;
        GameObject explain = Obj("ExplainController", canvas);
        Add<ExplainView>(explain, new
        {
            nameText = Label("Name", explain.transform),
            effectText = Label("Effect", explain.transform),
            powerText = Label("Power", explain.transform),
            icon = Add<Image>(Obj("Icon", explain.transform)),
            explainText = Label("Explain", explain.transform),
        });
        var controller = Add<ExplainController>(explain);
        // Each pass of foreach gets its own id, so the Card1001 button calls Init(1001).
        foreach (int id in new[] { 0, 1, 2, 3, 4, 5, 1001, 1002, 1003 })
            Obj("Card" + id, canvas).AddComponent<Button>().onClick = () => controller.Init(id);
        Button<returnHome>("returnHome", canvas, c => c.toGameScene());
    }

    static void Battle()
    {
        Transform canvas = Obj("Canvas", null).transform;
        GameObject background = Obj("Background", canvas);
        GameObject hand = Obj("Hand", canvas, 0, 100);
        Hand handComponent = Add<Hand>(hand, new { Handey = hand.transform });
        // SupportHand starts inactive at the same position as Hand.
        GameObject supportHand = Obj("SupportHand", canvas, 0, 100, false);
        Add<SupportHand>(supportHand, new { SupportHandey = supportHand.transform });
        Add<EscapeError>(background, new { Hand = hand.transform });
        GameObject putArea = Obj("PutArea", canvas, 0, 400);
        // GameManager.instance is read once, when the scene is built.
        Add<PutArea>(putArea, new { gameManager = GameManager.instance, Handey = hand.transform });
        // SupportErea starts inactive, and with it PutAreaSup and the NotUse button below it.
        GameObject supportErea = Obj("SupportErea", canvas, active: false);
        Add<EscapeSupport>(supportErea, new { SupportHand = supportHand.transform });
        GameObject putAreaSup = Obj("PutAreaSup", supportErea.transform, 0, 400);
        Add<SupportPutArea>(putAreaSup, new { gameManager = GameManager.instance });
        Button<NotUseSupport>("NotUse", supportErea.transform, c => c.NotUse());
        GameObject supportFields = Obj("SupportFields", canvas, active: false);
        GameObject finish = Obj("FinishPanel", canvas, active: false);
        GameObject matching = Obj("Matching", canvas, active: false);
        Label("MatchingText", matching.transform, "Matching...");
        GameObject topic = Obj("Topic", canvas, active: false);

        // UIController's fields are public, so they are assigned directly rather than through Add.
        UIController ui = Add<UIController>(Obj("UIManager", null));
        ui.ConnectingUIObj = Label("Connecting", canvas, "Waiting for the opponent...", false).gameObject;
        ui.PutAreaUIObj = putArea;
        // The Matching object serves both MatchingUIObj and Matching.
        ui.MatchingUIObj = ui.Matching = matching;
        ui.myBattleFeild = Obj("MyField", canvas).transform;
        ui.enemyBattleFeild = Obj("EnemyField", canvas).transform;
        ui.mySupFeild = Obj("MySupField", supportFields.transform).transform;
        ui.enemySupFeild = Obj("EnemySupField", supportFields.transform).transform;
        ui.putArea = putArea.transform;
        ui.SupportPutArea = putAreaSup.transform;
        ui.handey = hand.transform;
        ui.myUp = Label("MyUp", canvas, "UP", false).gameObject;
        ui.myDown = Label("MyDown", canvas, "DOWN", false).gameObject;
        ui.enemyUp = Label("EnemyUp", canvas, "UP", false).gameObject;
        ui.enemyDown = Label("EnemyDown", canvas, "DOWN", false).gameObject;
        ui.topicBack = topic;
        ui.topicText = Label("TopicText", topic.transform);
        ui.myVictoryOrDefeat = Label("MyResult", canvas);
        ui.enemyVictoryOrDefeat = Label("EnemyResult", canvas);
        ui.finishPanel = finish;
        ui.victoryOrDefeat = Label("Result", finish.transform);
        ui.winNumText = Label("WinNum", finish.transform);
        ui.loseNumText = Label("LoseNum", finish.transform);
        Button<GameController>("Home", finish.transform, c => c.toGameScene());
        ui.leaveButton = Button<LeaveRoom>("Leave", canvas, c => c.LeaveGame()).gameObject;
        ui.SupportErea = supportErea;
        ui.NotUse = supportFields;
        ui.SupportHand = supportHand.transform;

        // BattleSystem gets the Hand component, not Hand's transform.
        Add<BattleSystem>(Obj("BattleSystem", null), new { hand = handComponent });
        GameObject mySlider = Obj("MySlider", canvas);
        // Slider and MySlider share one object, so a script can find the Slider on its own object,
        // and Show prints its value under the object's name.
        Add<Slider>(mySlider);
        Add<MySlider>(mySlider);
        GameObject enemySlider = Obj("EnemySlider", canvas);
        Add<Slider>(enemySlider);
        Add<EnemySlider>(enemySlider);
        GameObject deck = Obj("Deck", canvas);
        // The count Text sits on Deck itself, so Show prints it as "Deck".
        Add<Deck>(deck, new { countText = Add<Text>(deck) });
        GameObject timer = Obj("CountDownTimer", canvas);
        Add<CountDownTimer>(timer, new { timeText = Add<Text>(timer) });
        Add<TimeController>(Obj("TimeController", null));
        Add<MatchingManager>(Obj("MatchingManager", null));
    }
}
