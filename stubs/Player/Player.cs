// Stand-in for the Unity player, not the player itself: starts in Menu, runs frames on virtual time
// while a coroutine or a scene load is pending, prints the screen when idle and as a scene is left,
// and reads one click a line (a button's name). Scenes.cs builds the scenes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public static string scene;

    public static void Main()
    {
        SceneManager.LoadScene("Menu");
        run();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()?.Trim()) != null)
            if (!click(line))
                Console.WriteLine("No active button is named \"" + line + "\"");
    }

    // Clicks the named active button, then runs until idle; false when there is no such button
    public static bool click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (!button || !button.enabled)
            return false;
        button.onClick();
        run();
        return true;
    }

    // Runs frames and scene loads until nothing is pending, then prints the screen and the buttons
    public static void run()
    {
        while (!Application.hasQuit && Engine.busy){
            if (SceneManager.pending == null){
                Engine.frame();
                continue;
            }
            if (scene != null)
                Console.WriteLine(screen());
            scene = SceneManager.pending;
            Engine.load(Scenes.builders[scene]);
        }
        if (!Application.hasQuit)
            Console.WriteLine(screen() + "\nClick one of: " +
                string.Join(", ", Engine.objects.Where(g => g.GetComponent<Button>()).Select(g => g.name)));
    }

    // Each active object's visible text, sprite or toggle
    public static string screen() => "== " + scene + " ==" + string.Concat(Engine.objects.Select(show));

    static string show(GameObject g)
    {
        Text text = g.GetComponent<Text>();
        Image image = g.GetComponent<Image>();
        Toggle toggle = g.GetComponent<Toggle>();
        if (text && text.enabled && text.text != "")
            return "\n" + g.name + ": " + text.text;
        if (image && image.enabled && image.sprite)
            return "\n" + g.name + ": [" + image.sprite.name + "]";
        return toggle ? "\n" + g.name + (toggle.isOn ? ": [x]" : ": [ ]") : "";
    }
}
