using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the player's scenes as clicks do, with what the player prints kept in output
static class Scene
{
    public static StringWriter output;

    // Loads a scene as the game's first round would see it, and runs until idle
    public static void load(string scene)
    {
        Console.SetOut(output = new StringWriter());
        Application.hasQuit = false;
        GameData.firstRound = true;
        SceneManager.LoadScene(scene);
        Player.run();
    }

    public static void click(params string[] names)
    {
        foreach (string name in names)
            Assert.True(Player.click(name), name);
    }

    public static string text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // Plays the Game scene's round to its end: Hearts when the trump is asked, else the first hand card that plays
    public static GameData round()
    {
        GameData data = GameObject.Find("GameManager").GetComponent<GameData>();
        for (int turn = 0; turn < 12 && Player.scene == "Game"; turn++)
            playOne();
        return data;
    }

    public static void playOne()
    {
        if (GameObject.Find("TrumpPanel"))
            click("Hearts");
        int before = handSize();
        for (int i = 0; i < 10 && Player.scene == "Game" && handSize() == before; i++)
            Player.click("HandCard" + i);
    }

    static int handSize() => Engine.objects.Count(g => g.name.StartsWith("HandCard") && g.GetComponent<Image>().enabled);
}
