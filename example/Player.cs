// The start: does the Unity player's part, loading the scene into GameController and clicking its buttons.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Player
{
    static void Main(string[] args)
    {
        var game = new GameController();
        GameObject menu = new(), load = new();
        var text = new Text();
        // Writes a private instance field of GameController by reflection. If a name is
        // misspelled, GetField returns null and SetValue throws NullReferenceException.
        void Set(string field, object value) =>
            typeof(GameController).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, value);
        Set("MenuPanel", menu);
        Set("LoadPanel", load);
        Set("Panels", new[] { menu, load });
        Set("LoadText", text);
        Set("appodealDelay", new Vector2(2, 5.9f));
        // The first argument must name a LoadType member exactly, and it defaults to LOADING;
        // Enum.Parse throws on any other name.
        Set("loadType", Enum.Parse<GameController.LoadType>(args.Length > 0 ? args[0] : "LOADING"));
        game.crushDelay = args.Length > 1 ? int.Parse(args[1]) : 3;
        game.ADS_ENABLE = args.Length > 2 && args[2] == "ads";
        bool quit = false;
        // Application.Quit raises this event, which ends the loop; the loop also ends when input
        // runs out.
        Application.quitting += () => quit = true;
        // Prints one line for each step, which is what the tests index: "menu" while the menu
        // panel is active, otherwise the load text.
        void Show() => Console.WriteLine(menu.activeSelf ? "menu" : "load: " + text.text);
        // Start is private, so it is invoked by reflection, once, before any input is read.
        typeof(GameController).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, null);
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            if (line == "play") game.OnPlay();
            else if (line == "quit") game.OnQuit();
            else if (int.TryParse(line, out int frames))
                for (int i = 0; i < frames; i++) Time.Advance(1);
            Show();
        }
    }
}
