using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects and wires the scripts' public fields as the scene file would, then runs
/// frames from input lines and prints one state line a frame.
/// </summary>
public class Scene
{
    public readonly GameObject soldier;
    public readonly GameObject mainCamera;
    public readonly GameObject keyBindManager;
    public readonly GameObject menu;
    public readonly GameObject background;
    public readonly GameObject gameMenu;
    public readonly GameObject settingsBox;

    /// <summary>Each button's panel and handler, as the event system would deliver a click.</summary>
    readonly Dictionary<string, (GameObject panel, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Counts frames across all Run calls on this scene; it is incremented before State prints it,
    /// so the first line reads frame 1.
    /// </summary>
    int frame;

    public Scene()
    {
        // Clears the static object list and input state first; without this, a second Scene would
        // also run the first scene's objects, since each GameObject constructor adds itself to
        // PlayerLoop.objects.
        PlayerLoop.Reset();
        soldier = new GameObject("Soldier");
        mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        keyBindManager = new GameObject("KeyBindManager");
        menu = new GameObject("Menu");
        background = new GameObject("Background");
        // Both panels start invisible and not interactable, so clicks on their buttons report "hit
        // nothing" until a script shows them.
        gameMenu = Panel("GameMenu");
        settingsBox = Panel("SettingsBox");

        // PlayerLoop calls behaviours object by object in creation order and, within an object, in
        // the order their components were added, so reordering these lines changes the call order
        // within a frame.
        soldier.AddComponent<SoldierMovement>().keyBindManager = keyBindManager;
        soldier.AddComponent<Animator>();
        soldier.AddComponent<MouseController>().pauseMenu = menu;

        mainCamera.AddComponent<Camera>();
        CameraController cameraController = mainCamera.AddComponent<CameraController>();
        cameraController.target = soldier.transform;
        cameraController.pauseMenu = menu;
        cameraController.ZoomSpeed = 1;
        mainCamera.AddComponent<AudioSource>();
        AudioController audioController = mainCamera.AddComponent<AudioController>();
        audioController.Track1 = new AudioClip("Track1", 1);
        audioController.Track2 = new AudioClip("Track2", 0.5f);
        audioController.pauseMenu = menu;

        KeysController keys = keyBindManager.AddComponent<KeysController>();
        // Each key's Text goes into the matching KeysController field, and a click on the key's
        // button calls keys.ChangeKey with that button object.
        keys.up = KeyButton("Up", keys);
        keys.down = KeyButton("Down", keys);
        keys.right = KeyButton("Right", keys);
        keys.left = KeyButton("Left", keys);
        keys.jump = KeyButton("Jump", keys);

        background.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        PauseMenuController pause = menu.AddComponent<PauseMenuController>();
        pause.fadeSpeed = 2;
        pause.background = background;
        pause.player = soldier;
        pause.pauseMenu = menu;
        pause.gameMenu = gameMenu;
        pause.settingsBox = settingsBox;
        pause.resumeOption = Button("Resume", gameMenu, _ => pause.Resume());
        pause.optionsOption = Button("Options", gameMenu, _ => pause.Option());
        pause.quitOption = Button("Quit", gameMenu, _ => pause.ExitGame());
        // Only the Resume button gets a CanvasGroup of its own; its alpha of 1 is what the TEST
        // behaviour reads, and the tests expect it to log 1.05.
        pause.resumeOption.AddComponent<CanvasGroup>().alpha = 1;

        // No field keeps this object; it takes part only because its constructor registers it with
        // the player loop.
        new GameObject("Test").AddComponent<TEST>().Button = pause.resumeOption;
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.interactable = false;
        group.blocksRaycasts = false;
        return panel;
    }

    /// <summary>
    /// Registers the button under its name, so a second button with the same name would replace the
    /// first entry; the lambda closes over the new object so the handler receives the button
    /// itself.
    /// </summary>
    GameObject Button(string name, GameObject panel, Action<GameObject> click)
    {
        GameObject button = new GameObject(name);
        button.transform.SetParent(panel.transform);
        buttons[name] = (panel, () => click(button));
        return button;
    }

    /// <summary>A key button whose first child carries the Text that shows the bound key.</summary>
    Text KeyButton(string name, KeysController keys)
    {
        // The label is the button's first child, and only the Text component is returned to the
        // caller.
        GameObject button = Button(name, settingsBox, keys.ChangeKey);
        GameObject label = new GameObject(name + " Label");
        label.transform.SetParent(button.transform);
        return label.AddComponent<Text>();
    }

    /// <summary>
    /// Runs one input line: an optional count of frames first, then KeyCode names held, mouse=X,Y,
    /// scroll=V and click=NAME. Returns false once the game has quit.
    /// </summary>
    public bool Run(string line, TextWriter output)
    {
        // Empty entries are dropped, so an empty line has no tokens and runs one frame with
        // nothing held and all axes at zero.
        string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        int first = 0;
        // Only a leading integer counts as the frame count. For example, "60 mouse=40,40" runs 60
        // frames with the same axes each frame, while "0" runs none and prints no state.
        if (tokens.Length > 0 && int.TryParse(tokens[0], out int count))
        {
            frames = count;
            first = 1;
        }
        List<KeyCode> held = new List<KeyCode>();
        List<string> clicks = new List<string>();
        float mouseX = 0, mouseY = 0, scroll = 0;
        for (int i = first; i < tokens.Length; i++)
        {
            string token = tokens[i];
            // With no '=', IndexOf returns -1 and value becomes the whole token; the prefix checks
            // below keep such tokens out of the mouse, scroll and click branches.
            string value = token.Substring(token.IndexOf('=') + 1);
            string[] pair = value.Split(',');
            // The round trip refuses numeric tokens that Enum.TryParse would accept, such as "3",
            // which parses to D, whose name is not "3".
            if (Enum.TryParse(token, out KeyCode key) && key.ToString() == token)
            {
                held.Add(key);
            }
            else if (token.StartsWith("mouse=") && pair.Length == 2 && Number(pair[0], out float x) && Number(pair[1], out float y))
            {
                mouseX = x;
                mouseY = y;
            }
            else if (token.StartsWith("scroll=") && Number(value, out float wheel))
            {
                scroll = wheel;
            }
            else if (token.StartsWith("click=") && buttons.ContainsKey(value))
            {
                clicks.Add(value);
            }
            else
            {
                // Reported during parsing, before any frame runs; the remaining tokens and frames
                // still take effect.
                output.WriteLine("error: unknown token " + token);
            }
        }
        for (int i = 0; i < frames; i++)
        {
            foreach (string name in clicks)
            {
                // Clicks land before the frame's scripts run, and only while the panel is
                // interactable, as a blocked raycast would. For example, click=Quit before Escape
                // prints "hit nothing".
                if (buttons[name].panel.GetComponent<CanvasGroup>().interactable)
                {
                    buttons[name].click();
                }
                else
                {
                    output.WriteLine("click=" + name + " hit nothing");
                }
            }
            PlayerLoop.RunFrame(held, mouseX, mouseY, scroll);
            frame++;
            output.WriteLine(State());
            // Checked after the state line, so the quitting frame still prints its state; any
            // remaining frames of the line are skipped.
            if (PlayerLoop.quit)
            {
                output.WriteLine("the game quit");
                return false;
            }
        }
        return true;
    }

    string State()
    {
        Transform body = soldier.transform;
        Transform view = mainCamera.transform;
        AudioSource music = mainCamera.GetComponent<AudioSource>();
        KeysController keys = keyBindManager.GetComponent<KeysController>();
        // A stopped source with time above zero is reported as paused; at time 0 it is stopped.
        string playing = music.isPlaying ? "playing" : music.time > 0 ? "paused" : "stopped";
        return string.Create(CultureInfo.InvariantCulture,
            $"frame {frame}: soldier x {F(body.position.x)} z {F(body.position.z)} yaw {body.rotation.eulerAngles.y:0.0} "
            + $"walking {soldier.GetComponent<Animator>().GetBool("IsWalking")} | camera x {F(view.position.x)} y {F(view.position.y)} "
            + $"z {F(view.position.z)} yaw {view.rotation.eulerAngles.y:0.0} | paused {menu.GetComponent<PauseMenuController>().isPaused} "
            + $"timeScale {Time.timeScale} | menu {F(gameMenu.GetComponent<CanvasGroup>().alpha)} settings {F(settingsBox.GetComponent<CanvasGroup>().alpha)} "
            + $"background {F(background.GetComponent<Image>().color.a)} | cursor {(Cursor.visible ? "shown" : "hidden")} "
            + $"| music {music.clip.name} {playing} {F(music.time)} "
            + $"| labels Up={keys.up.text} Down={keys.down.text} Right={keys.right.text} Left={keys.left.text} Jump={keys.jump.text}");
    }

    static bool Number(string text, out float value)
    {
        // Uses the invariant culture, so "1.5" parses on any machine and "1,5" does not.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>Two decimals, with no minus sign on a value that rounds to zero.</summary>
    static string F(float value)
    {
        // Rounding -0.004 gives -0.0, and adding 0.0 turns it into +0.0, so the output is "0.00"
        // rather than "-0.00".
        return (Math.Round(value, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture);
    }
}
