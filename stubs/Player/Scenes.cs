// Stand-in for the game's four Unity scenes, not scene files: builds each scene's objects,
// components and serialized fields in code, with named blank placeholder sprites and silent clips.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    public static Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["Menu"] = menu, ["Game"] = game, ["ScoreCard"] = scoreCard, ["SlideShow"] = slideShow
    };

    static string[] suits = { "Diamonds", "Clubs", "Hearts", "Spades" };

    static void menu()
    {
        MenuBehavior menu = make("Canvas").AddComponent<MenuBehavior>();
        string[] choices = { "Play", "SlideShow2", "SlideShow1", "Share", "Quit", "Settings", "Share78", "Store78", "OtherApps" };
        for (int i = 0; i < choices.Length; i++){
            int choice = i;
            button(make(choices[i]), () => menu.onClick(choice));
        }
        GameObject panel = make("SettingsPanel");
        set(menu, "settingsPanel", panel);
        GameObject sevens = make("SevensAreHigh", panel);
        Toggle toggle = sevens.AddComponent<Toggle>();
        Settings settings = sevens.AddComponent<Settings>();
        button(sevens, () => { toggle.isOn = !toggle.isOn; settings.toggleSettings(); });
        button(make("CloseSettings", panel), () => menu.toggleSettingsPanel(false));
    }

    static void game()
    {
        GameObject canvas = make("Canvas"), manager = make("GameManager");
        GameData data = manager.AddComponent<GameData>();
        manager.AddComponent<Dealer>();
        manager.AddComponent<SetupGame>();
        TrumpSelection trump = manager.AddComponent<TrumpSelection>();
        CardModel model = make("CardModel").AddComponent<CardModel>();
        List<Sprite> faces = new List<Sprite>();
        for (int suit = 0; suit < 4; suit++)
            for (int rank = (suit < 2) ? 8 : 7; rank <= 14; rank++)
                faces.Add(sprite(suits[suit] + " " + ((rank <= 10) ? rank.ToString() : "JQKA"[rank - 11].ToString())));
        set(model, "cardFaces", faces.ToArray());
        set(model, "cardBacks", new[] { sprite("Card Back") });
        GameObject sounds = make("SoundsManager");
        sounds.AddComponent<AudioSource>();
        set(sounds.AddComponent<SoundManager>(), "clips",
            "Deal CardPlayed Clip2 TrickWon TrickLost YouWin YouLose PerfectPlay YourTurn".Split(' ').Select(n => new AudioClip { name = n }).ToArray());
        make("MoveObject").AddComponent<MoveObject>();
        GameObject[] players = { make("BotOne"), make("BotTwo"), make("User") };
        players[0].AddComponent<Bot>();
        players[1].AddComponent<Bot>();
        User user = players[2].AddComponent<User>();
        set(data, "playerManagers", players);
        set(data, "trickCards", Enumerable.Range(1, 3).Select(i => card("TrickCard" + i, canvas)).ToArray());
        set(data, "playerDummyCards", Enumerable.Range(1, 3).Select(i => card("DummyCard" + i, canvas)).ToArray());
        set(data, "scoreText", Enumerable.Range(1, 3).Select(i => text("ScoreText" + i)).ToArray());
        data.messageText = text("Message");
        GameObject prefab = Engine.asset("Card");
        prefab.AddComponent<Image>();
        set(data, "cardPrefab", prefab);
        set(data, "cardModel", model.gameObject);
        set(user, "handCards", Enumerable.Range(0, 10).Select(i => button(card("HandCard" + i, canvas), () => user.onClick(i))).ToArray());
        GameObject panel = make("TrumpPanel");
        panel.SetActive(false);
        for (int i = 1; i <= 4; i++){
            int suit = i;
            button(make(suits[i - 1], panel), () => trump.onClick(suit));
        }
        set(trump, "trumpPanel", panel);
        set(trump, "trumpText", text("TrumpText"));
        RemainingCards remaining = make("RemainingCards").AddComponent<RemainingCards>();
        button(remaining.gameObject, remaining.togglePanel);
        GameObject remainingPanel = make("RemainingPanel");
        set(remaining, "panel", remainingPanel);
        set(remaining, "gameManager", manager);
        set(remaining, "textObjects", Enumerable.Range(1, 4).Select(i => text("RemainingText" + i, remainingPanel)).ToArray());
    }

    static void scoreCard()
    {
        ScoreCard scores = make("Canvas").AddComponent<ScoreCard>();
        set(scores, "displayText", text("ScoreText"));
        button(make("Menu"), () => scores.onClick(0));
        button(make("PlayAgain"), () => scores.onClick(1));
    }

    static void slideShow()
    {
        SlideShowContents show = make("Canvas").AddComponent<SlideShowContents>();
        set(show, "slideImage", make("Slide").AddComponent<Image>());
        set(show, "slideShowOne", Enumerable.Range(1, 3).Select(i => sprite("SlideShow1 Slide" + i)).ToArray());
        set(show, "slideShowTwo", Enumerable.Range(1, 3).Select(i => sprite("SlideShow2 Slide" + i)).ToArray());
        button(make("Next"), () => show.onClick(1));
        button(make("Back"), () => show.onClick(0));
    }

    static GameObject make(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent)
            g.transform.SetParent(parent.transform, false);
        return g;
    }

    // Makes g a button that calls onClick
    static GameObject button(GameObject g, Action onClick)
    {
        g.AddComponent<Button>().onClick = onClick;
        return g;
    }

    static Text text(string name, GameObject parent = null) => make(name, parent).AddComponent<Text>();

    static GameObject card(string name, GameObject canvas)
    {
        GameObject g = make(name, canvas);
        g.AddComponent<Image>();
        g.AddComponent<Card>();
        return g;
    }

    static Sprite sprite(string name) => new Sprite { name = name };

    // Sets a serialized field, as a scene load does
    static void set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
}
