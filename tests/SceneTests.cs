/*
 * Builds a fresh Scene in each test, feeds it input lines through Scene.Run, and checks either the
 * printed state lines or the live components reached through the scene's public objects. Tests
 * that depend on fades use frame counts; for example, "60" lets a menu fade finish before the next
 * click. The music, pause, key-binding and camera tests check values in place rather than parsing
 * the output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the example's scene and plays input lines through it. The engine stand-in
/// keeps its state in statics, so the tests stay in this one class and run one at a time.
/// </summary>
public class SceneTests
{
    /// <summary>
    /// Ignores Run's return value, so lines after a quit still run; all output is gathered in one
    /// string.
    /// </summary>
    static string Play(Scene scene, params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
        {
            scene.Run(line, output);
        }
        return output.ToString();
    }

    [Fact]
    public void FirstFrameShowsDefaultKeysPlaysTrack2AndHidesTheCursor()
    {
        // An empty line runs exactly one frame.
        string output = Play(new Scene(), "");

        Assert.StartsWith("frame 1: ", output);
        Assert.Contains("| labels Up=W Down=S Right=D Left=A Jump=Space", output);
        // After one frame the music has advanced by one 0.02-second step, and Track2 is the clip
        // chosen first.
        Assert.Contains("| music Track2 playing 0.02 |", output);
        Assert.Contains("| cursor hidden |", output);
    }

    [Fact]
    public void UnknownTokenIsNamedAndTheFrameStillRuns()
    {
        string output = Play(new Scene(), "2 W Fly");

        // The error is written once while parsing, before either of the two frames prints.
        Assert.StartsWith("error: unknown token Fly" + Environment.NewLine + "frame 1: ", output);
        Assert.Contains("frame 2: ", output);
    }

    [Fact]
    public void QuitEndsTheRunOnlyWhileThePauseMenuIsShown()
    {
        Scene scene = new Scene();
        StringWriter output = new StringWriter();

        // The menu is still hidden, so the click misses and Run returns true.
        Assert.True(scene.Run("click=Quit", output));
        Assert.True(scene.Run("W", output));
        Assert.StartsWith("click=Quit hit nothing" + Environment.NewLine + "frame 1: ", output.ToString());
        Assert.Contains("frame 2: ", output.ToString());

        Assert.True(scene.Run("Escape", output));
        Assert.True(scene.Run("60", output));
        Assert.False(scene.Run("click=Quit", output));
        string[] lines = output.ToString().TrimEnd().Split(Environment.NewLine);
        // Frames: 1 is the missed click, 2 is W, 3 is Escape, 4 through 63 come from "60", and 64
        // is the click that quits, which prints its state before the quit line.
        Assert.StartsWith("frame 64: ", lines[^2]);
        Assert.Equal("the game quit", lines[^1]);
    }

    [Fact]
    public void ReboundUpKeyWalksAndStopsTheSoldierAndMCancelsARebind()
    {
        Scene scene = new Scene();
        KeysController keys = scene.keyBindManager.GetComponent<KeysController>();
        Animator animator = scene.soldier.GetComponent<Animator>();
        Transform body = scene.soldier.transform;

        Play(scene, "Escape", "60", "click=Options", "60", "click=Up", "I", "click=Down", "M", "K", "Escape", "110", "click=Resume");
        Assert.Equal("I", keys.up.text);
        Assert.Equal(KeyCode.I, keys.keys["Up"]);
        Assert.Equal("S", keys.down.text);
        Assert.Equal(KeyCode.S, keys.keys["Down"]);

        Play(scene, "20 I");
        Assert.True(animator.GetBool("IsWalking"));
        Play(scene, "", "");
        Assert.False(animator.GetBool("IsWalking"));
        Vector3 stopped = body.position;
        Play(scene, "5 W");
        Assert.False(animator.GetBool("IsWalking"));
        Assert.Equal(stopped.x, body.position.x);
        Assert.Equal(stopped.z, body.position.z);
    }

    [Fact]
    public void SettingsRoundTripLeavesTheKeyButtonsUnclickable()
    {
        Scene scene = new Scene();
        PauseMenuController pause = scene.menu.GetComponent<PauseMenuController>();
        CanvasGroup menu = scene.gameMenu.GetComponent<CanvasGroup>();
        CanvasGroup settings = scene.settingsBox.GetComponent<CanvasGroup>();

        Play(scene, "Escape", "60");
        Assert.True(pause.isPaused);
        // Pausing sets timeScale to 0, which also stops PlayerLoop from calling FixedUpdate.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, menu.alpha);

        string output = Play(scene, "click=Options", "60", "click=Up", "M");
        Assert.Equal(0f, menu.alpha);
        Assert.Equal(1f, settings.alpha);
        Assert.DoesNotContain("hit nothing", output);

        output = Play(scene, "Escape", "110", "click=Up");
        Assert.Equal(0f, settings.alpha);
        Assert.Equal(1f, menu.alpha);
        // After Escape leaves settings, the settings panel is no longer interactable, so the key
        // buttons miss.
        Assert.Contains("click=Up hit nothing", output);

        output = Play(scene, "click=Resume", "60", "click=Up");
        Assert.False(pause.isPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, menu.alpha);
        Assert.Contains("click=Up hit nothing", output);
    }

    [Fact]
    public void MovementKeysTurnTheSoldierToTheCameraHeadingThenWalkIt()
    {
        Scene scene = new Scene();
        Transform body = scene.soldier.transform;
        Animator animator = scene.soldier.GetComponent<Animator>();
        Play(scene, "");
        // The camera heading is read after one frame, because Start and the first camera update
        // set it.
        float cameraYaw = scene.mainCamera.transform.rotation.eulerAngles.y;

        List<float> yaws = new List<float> { body.rotation.eulerAngles.y };
        // Each W frame turns the body 10 degrees toward cameraYaw + 90 until it is within 10
        // degrees; the cap of 40 ends the loop if it never gets there.
        while (Math.Abs(yaws[^1] - (cameraYaw + 90)) >= 10 && yaws.Count < 40)
        {
            Play(scene, "W");
            Assert.Equal(10f, body.rotation.eulerAngles.y - yaws[^1], 2);
            yaws.Add(body.rotation.eulerAngles.y);
        }
        Vector3 before = body.position;
        Play(scene, "W", "W");
        Assert.Equal(yaws[^1], body.rotation.eulerAngles.y, 2);
        // Once facing the heading, two W frames move 0.2 along world x, or 0.1 a frame, with z
        // unchanged.
        Assert.Equal(0.2f, body.position.x - before.x, 3);
        Assert.Equal(before.z, body.position.z, 3);

        Play(scene, "", "");
        before = body.position;
        Play(scene, "3");
        Assert.False(animator.GetBool("IsWalking"));
        Assert.Equal(before.x, body.position.x);

        Play(scene, "5 D A");
        // D and A together cancel, so the soldier neither walks nor moves.
        Assert.False(animator.GetBool("IsWalking"));
        Assert.Equal(before.x, body.position.x);

        Play(scene, "20 W D");
        float settled = body.rotation.eulerAngles.y;
        Play(scene, "W D");
        // W with D settles the heading near cameraYaw + 135, and a further frame leaves it
        // unchanged.
        Assert.InRange(settled, cameraYaw + 135 - 10, cameraYaw + 135 + 10);
        Assert.Equal(settled, body.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void MouseOrbitsTheCameraWithinItsPitchBoundAndScrollZoomsOneStep()
    {
        Scene scene = new Scene();
        Transform view = scene.mainCamera.transform;
        Play(scene, "", "mouse=90,0");
        Assert.Equal(180f, view.rotation.eulerAngles.y, 1);
        // Adding 2.1 along the camera's forward axis lands on the origin, so the camera looks at
        // the soldier from 2.1 units away.
        Vector3 forward = view.rotation * new Vector3(0, 0, 2.1f);
        Assert.Equal(0f, view.position.x + forward.x, 3);
        Assert.Equal(0f, view.position.y + forward.y, 3);
        Assert.Equal(0f, view.position.z + forward.z, 3);

        Play(scene, "mouse=0,-500");
        // A large downward mouse move is clamped to a pitch of 70 degrees.
        Assert.Equal(70f, view.rotation.eulerAngles.x, 1);

        Play(scene, "scroll=1");
        // One scroll step zooms from 2.1 to 1.9; a second step stays at 1.9, and scrolling back
        // restores 2.1.
        Assert.Equal(1.9f, Distance(view.position), 3);
        Play(scene, "scroll=1");
        Assert.Equal(1.9f, Distance(view.position), 3);
        Play(scene, "scroll=-1");
        Assert.Equal(2.1f, Distance(view.position), 3);

        // While paused, 60 frames of mouse and scroll input leave the camera's pitch, yaw and
        // distance unchanged.
        Play(scene, "Escape", "2", "60 mouse=40,40 scroll=1", "Escape", "2");
        Assert.Equal(70f, view.rotation.eulerAngles.x, 1);
        Assert.Equal(180f, view.rotation.eulerAngles.y, 1);
        Assert.Equal(2.1f, Distance(view.position), 3);
    }

    static float Distance(Vector3 v)
    {
        return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
    }

    [Fact]
    public void EscapeFadesThePauseMenuInAndOutPausingAndShowingTheCursor()
    {
        Scene scene = new Scene();
        PauseMenuController pause = scene.menu.GetComponent<PauseMenuController>();
        CanvasGroup menu = scene.gameMenu.GetComponent<CanvasGroup>();
        Transform body = scene.soldier.transform;

        Play(scene, "", "Escape", "49");
        // After Escape and 49 more frames the fade is not yet complete; two further frames bring
        // alpha to 1.
        Assert.InRange(menu.alpha, 0.9f, 0.99f);
        Play(scene, "2");
        Assert.Equal(1f, menu.alpha);
        Assert.True(pause.isPaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Cursor.visible);
        Play(scene, "10 W");
        // While paused, held W neither turns nor moves the soldier.
        Assert.Equal(0f, body.rotation.eulerAngles.y);
        Assert.Equal(0f, body.position.x);

        Play(scene, "Escape", "60");
        Assert.Equal(0f, menu.alpha);
        Assert.False(pause.isPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void MusicAlternatesTracksAndPausesWithTheGame()
    {
        Scene scene = new Scene();
        AudioSource music = scene.mainCamera.GetComponent<AudioSource>();
        List<string> order = new List<string>();
        // Over 80 idle frames the clip changes from Track2 to Track1 and back; each frame must see
        // the music either playing or at time 0.
        for (int i = 0; i < 80; i++)
        {
            Play(scene, "");
            Assert.True(music.isPlaying || music.time == 0);
            if (order.Count == 0 || order[^1] != music.clip.name)
            {
                order.Add(music.clip.name);
            }
        }
        Assert.Equal(new[] { "Track2", "Track1", "Track2" }, order);

        Play(scene, "Escape", "2");
        float paused = music.time;
        Play(scene, "60");
        Assert.False(music.isPlaying);
        // While paused, the music time stays fixed for 60 frames.
        Assert.Equal(paused, music.time);
        Play(scene, "Escape", "2");
        Assert.True(music.isPlaying);
        Assert.Equal("Track2", music.clip.name);
        // Across the Escape and the two frames that follow, the music time moves by a single 0.02
        // step, and the clip is still Track2.
        Assert.Equal(paused + 0.02f, music.time, 3);
    }

    [Fact]
    public void TestBehaviourLogsTheResumeButtonAlphaPlusFiveHundredths()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Debug.Log writes to Console, so Console is redirected; the finally block restores it
        // even when the scene throws.
        Console.SetOut(log);
        try
        {
            Play(new Scene(), "");
        }
        finally
        {
            Console.SetOut(console);
        }
        // One frame gives exactly one log line: the Resume button's alpha of 1 plus 0.05.
        Assert.Equal("1.05" + Environment.NewLine, log.ToString());
    }
}
