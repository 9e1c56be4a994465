// The start: does the engine's part for the scripts in src/ on the stand-in in stubs/. It reads typed
// commands, one a line, as keyboard and touch screen, runs frames at 60 a second and prints what the
// screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Commands = "commands: wait S | up | down | swipe up | swipe down | tap | load N (0 menu, 1 game) | exit";

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    /// <summary>Carries out one command and returns the screen line after it.</summary>
    public static string Command(string line)
    {
        var command = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (command == "up" || command == "down")
        {
            Input.keysDown.Add(command == "up" ? KeyCode.UpArrow : KeyCode.DownArrow);
            Engine.Frame();
        }
        else if (command == "swipe up") Swipe(400f, 600f);
        else if (command == "swipe down") Swipe(400f, 200f);
        else if (command == "tap") Swipe(400f, 400f);
        else if (command == "exit") Scenes.menu.Exit();
        else if (command == "load 0" || command == "load 1") return Load(command[5] - '0');
        else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            for (int frame = 0; frame < Math.Round(seconds * 60f); frame++) Engine.Frame();
        else return Commands;
        return Screen();
    }

    /// <summary>A touch that begins at one screen height and ends, a frame later, at another.</summary>
    static void Swipe(float fromY, float toY)
    {
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(100f, fromY) });
        Engine.Frame();
        Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(100f, toY) });
        Engine.Frame();
    }

    /// <summary>The button that calls LevelLoader.LoadLevel: a line for each frame of the loading screen,
    /// up to a second, and the last one for the new scene's first frame.</summary>
    static string Load(int scene)
    {
        var clicked = Scenes.loader;
        clicked.LoadLevel(scene);
        var lines = new List<string> { Screen() };
        for (int frame = 0; clicked && frame < 60; frame++)
        {
            Engine.Frame();
            lines.Add(Screen());
        }
        return string.Join(Environment.NewLine, lines);
    }

    static string Screen()
    {
        var parts = new List<string> { $"t {Time.time:0.00}", $"scene {Scenes.current}" };
        if (Scenes.current == 1)
        {
            var player = Scenes.player;
            parts.Add(player ? $"player lane {player.PositionPlayer} y {player.transform.position.y:0.00} scale {player.transform.localScale.x:0.0} run animation {player.GetComponent<Animator>().speed:0.0000}" : "player dead");
            parts.Add($"road y {Scenes.ground.transform.position.y:0.00}");
            parts.Add($"score {Scenes.score.text}" + (Scenes.score.gameObject.activeSelf ? "" : " (hidden)"));
            parts.Add($"coins {Scenes.coins.text}");
            var cars = UnityEngine.Object.FindObjectsOfType<Car>().Select(c => $"{c.gameObject.name} lane {c.CarPosition} x {c.transform.position.x:0.0}");
            parts.Add($"cars [{string.Join(", ", cars)}]");
            var coins = UnityEngine.Object.FindObjectsOfType<Coin>().Select(c => $"lane {Array.IndexOf(Scenes.LaneY, c.transform.position.y)} x {c.transform.position.x:0.0}");
            parts.Add($"coins on road [{string.Join(", ", coins)}]");
            parts.Add($"car speed {GM_Car.speed_cars:0.00} sub {GM_Car.sub:0.000}");
            parts.Add($"background offset {Scenes.background.material.mainTextureOffset.x:0.000} speed {BackgroundSroll.speed:0.0000}");
            parts.Add($"music {Scenes.playlist.source.clip.name}" + (Scenes.coinSound.isPlaying ? " + coin sound" : ""));
            parts.Add($"death menu {Shown(Scenes.deathMenu)}");
        }
        parts.Add($"loading screen {Shown(Scenes.loader.loadingScreen)} slider {Scenes.loader.slider.value:0.00}");
        return string.Join(" | ", parts);
    }

    static string Shown(GameObject panel) => panel.activeSelf ? "shown" : "hidden";
}
