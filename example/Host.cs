// The example's host: does what the engine and the player would, building each scene as it loads and
// resting the cursor on the buttons named in the arguments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Host {
    public const float Frame = 1 / 60f;
    /// <summary>Long enough for the 2 s dwell and the panel's animation.</summary>
    public const float Rest = 3f;

    /// <summary>Each scene that has loaded, in order.</summary>
    public readonly List<string> scenes = new List<string>();
    public MenuScene menu;
    public EndScene end;

    public Host (string scene) {
        Engine.Begin(scene);
        Build();
    }

    static void Main (string[] args) {
        Host host = new Host("Menu");
        host.Run(2.5f);
        host.Report("menu faded in");
        foreach (string arg in args) {
            string[] part = arg.Split(':');
            host.RestOn(part[0], part.Length > 1 ? float.Parse(part[1], CultureInfo.InvariantCulture) : Rest);
        }
        host.Run(8f);
        host.Report("at last");
    }

    /// <summary>Runs the engine's clock for that long, building each scene that loads.</summary>
    public void Run (float seconds) {
        for (float t = 0; t < seconds && Application.isPlaying; t += Frame) {
            Engine.Step(Frame);
            Build();
            if (!Application.isPlaying) { Console.WriteLine($"{Engine.time,6:0.00} s  quit"); }
        }
    }

    /// <summary>The cursor rests on the menu button for that long, then leaves it.</summary>
    public void RestOn (string word, float seconds) {
        GameObject button = menu.buttons[word];
        Engine.Meet(menu.cursor, button);
        Run(seconds);
        Report(word + ":" + seconds.ToString(CultureInfo.InvariantCulture));
        Engine.Part(menu.cursor, button);
    }

    /// <summary>Builds the active scene when it is new, and plays what the player does in it.</summary>
    void Build () {
        for (string scene; (scene = SceneManager.GetActiveScene().name) != scenes.LastOrDefault(); ) {
            scenes.Add(scene);
            Console.WriteLine($"{Engine.time,6:0.00} s  scene {scene} loaded");
            if (scene == "Menu") { menu = new MenuScene(); }
            else if (scene == "History") { new HistoryScene(); }
            else if (scene == "End") { end = new EndScene(); }
            else if (scene == "Game") {
                GameScene game = new GameScene();
                Engine.Meet(game.player, game.goal);
            }
        }
    }

    /// <summary>What a player sees and hears now.</summary>
    void Report (string step) {
        string scene = SceneManager.GetActiveScene().name, seen = "scene " + scene;
        if (scene == "End") { seen += $", image alpha {end.image.GetComponent<SpriteRenderer>().color.a:0.00}"; }
        if (scene == "Menu") {
            GameObject hover = menu.buttons.Values.Select(b => b.GetComponent<Button>().button_hover).FirstOrDefault(h => h.activeInHierarchy);
            GameObject panel = menu.buttons.Values.Select(b => b.transform.parent?.gameObject).FirstOrDefault(p => p != null && p.activeSelf);
            Animator animator = menu.mouseHover.GetComponent<Animator>();
            seen += $", logo alpha {menu.logo.GetComponent<SpriteRenderer>().color.a:0.00}"
                + $", hover {(hover == null ? "none" : hover.name + " " + hover.transform.localScale.x.ToString("0.0000000", CultureInfo.InvariantCulture))}"
                + $", panel {(panel == null ? "none" : panel.name)}"
                + $", cursor {(animator.GetBool("MouseHover") ? "MouseHover" : animator.GetBool("MouseLeave") ? "MouseLeave" : "idle")}"
                + $" sound {(menu.cursor.GetComponent<AudioSource>().isPlaying ? "on" : "off")}"
                + $", music volume {menu.music.volume:0.0}";
        }
        Console.WriteLine($"{Engine.time,6:0.00} s  {step}: {seen}");
    }
}
