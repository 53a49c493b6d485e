// The game's scenes as the Unity editor would load them, in their plainest form: blank sprites, no art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Builds the menu as plain objects and writes each object into the MsgBox field of the same name.
/// </summary>
public class MenuScene {
    /// <summary>The buttons by the word that their hover sprite's name holds.</summary>
    public readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    public readonly GameObject logo, black, black2, layout, mouseHover, cursor;
    public readonly AudioSource click, music;
    readonly MsgBox box;

    public MenuScene () {
        // Made first, since every call to Set writes into this box.
        box = new GameObject("MsgBox").AddComponent<MsgBox>();
        logo = Set("logo", Sprite("Logo", null));
        logo.AddComponent<FadeIn>().Img = logo;
        black = Set("black", Hidden("Black", null));
        black2 = Set("black2", Hidden("Black2", null));
        layout = Set("layoutMsg", Sprite("LayoutMsg", null));
        // The message layout starts with a height of zero. The panel tests expect about 0.384
        // while a panel is open and 0 again once it has closed.
        layout.transform.localScale = new Vector3(1, 0, 1);
        click = Set("buttonClick", new GameObject("ButtonClick")).AddComponent<AudioSource>();
        music = Set("backsoundMenu", new GameObject("BacksoundMenu")).AddComponent<AudioSource>();
        music.Play();
        // The four menu buttons have no parent, so they take hovers from the start, and black is
        // their blocker.
        foreach (string word in new[] { "Play", "Credit", "About", "Exit" }) {
            AddButton(word, word, null, black);
        }
        // The panels start inactive. Until a panel is opened, the buttons parented to it are
        // inactive in the hierarchy, and the engine ignores any meeting with them.
        GameObject msgCredit = Set("msgCredit", Hidden("msgCredit", null));
        GameObject msgAbout = Set("msgAbout", Hidden("msgAbout", null));
        GameObject msgExit = Set("msgExit", Hidden("msgExit", null));
        // black2 stays inactive while a panel is open, so the panel's buttons take hovers.
        AddButton("CloseCredit", "CloseC", msgCredit, black2);
        AddButton("CloseAbout", "CloseA", msgAbout, black2);
        // No and Yes share the exit panel, so both become live together.
        AddButton("No", "No", msgExit, black2);
        AddButton("Yes", "Yes", msgExit, black2);
        mouseHover = new GameObject("Mouse Hover");
        mouseHover.AddComponent<Animator>();
        cursor = new GameObject("Cursor");
        // The tags pair up. The menu buttons look for "Mouse", which is this cursor's tag. The
        // cursor's own Button script looks for "Button", which is the menu buttons' tag.
        cursor.tag = "Mouse";
        cursor.AddComponent<Collider>();
        cursor.AddComponent<AudioSource>();
        Button pointer = cursor.AddComponent<Button>();
        pointer.tagmouse = "Button";
        pointer.black = black;
        // The cursor's script uses the Mouse Hover object, and the tests read its animator's
        // MouseHover and MouseLeave flags.
        pointer.button_hover = mouseHover;
    }

    /// <summary>A button with its hover sprite and its two text sprites, filled into MsgBox's fields for them.</summary>
    void AddButton (string word, string field, GameObject panel, GameObject blocker) {
        // Field names come from field, not from word. For word "CloseCredit" and field "CloseC",
        // this sets btnCloseC, btnCloseC2, txtCloseC and txtCloseC2.
        GameObject button = Set("btn" + field, Sprite(word, panel));
        GameObject hover = Set("btn" + field + "2", Hidden(word + "Hover", panel));
        // The hover sprite's resting scale. The hover test expects the sprite back at this value
        // after the cursor leaves.
        hover.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
        Set("txt" + field, Sprite(word + "Text", panel));
        Set("txt" + field + "2", Sprite(word + "Text2", panel));
        button.tag = "Button";
        button.AddComponent<Collider>();
        Button script = button.AddComponent<Button>();
        script.tagmouse = "Mouse";
        script.black = blocker;
        script.button_hover = hover;
        // Keyed by word, so Host.RestOn("CloseCredit", …) finds this button. A word that was never
        // added here throws KeyNotFoundException.
        buttons[word] = button;
    }

    /// <summary>Sets the MsgBox field of that name, as the scene file does.</summary>
    GameObject Set (string field, GameObject go) {
        // GetField finds only a public field with exactly this name. If MsgBox has no such field,
        // it returns null and SetValue throws NullReferenceException.
        typeof(MsgBox).GetField(field).SetValue(box, go);
        return go;
    }

    static GameObject Sprite (string name, GameObject parent) {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>();
        // A null parent leaves the object at the root. With a parent, the object's
        // activeInHierarchy follows that parent's state.
        go.transform.parent = parent?.transform;
        return go;
    }

    static GameObject Hidden (string name, GameObject parent) {
        GameObject go = Sprite(name, parent);
        go.SetActive(false);
        return go;
    }
}

public class HistoryScene {
    public HistoryScene () {
        GameObject screen = new GameObject("Video");
        VideoPlayer video = screen.AddComponent<VideoPlayer>();
        // VideoPlayer's Start schedules End after length seconds, so the clip ends 4 s into the
        // scene.
        video.length = 4;
        SceneManagerScript script = screen.AddComponent<SceneManagerScript>();
        script.vid = video;
        script.scene = "Game";
    }
}

/// <summary>
/// The host makes the player meet the goal as soon as it builds this scene. SceneTests checks that
/// only the "Player" tag lets this meeting end the game.
/// </summary>
public class GameScene {
    public readonly GameObject player, goal;

    public GameScene () {
        player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<Collider>();
        goal = new GameObject("Goal");
        goal.AddComponent<Collider>();
        goal.AddComponent<GameToEnd>();
    }
}

public class EndScene {
    public readonly GameObject image;

    public EndScene () {
        image = new GameObject("End");
        image.AddComponent<SpriteRenderer>();
        // SceneTests expects the End image to reach full opacity about 0.7 s after the scene
        // loads.
        image.AddComponent<FadeIn2>().Img = image;
    }
}
