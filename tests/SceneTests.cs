using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the example's scene and plays input lines through it. The engine stand-in
/// keeps its state in statics, so the tests stay in this one class and run one at a time.
/// </summary>
public class SceneTests
{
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
        string output = Play(new Scene(), "");

        Assert.StartsWith("frame 1: ", output);
        Assert.Contains("| labels Up=W Down=S Right=D Left=A Jump=Space", output);
        Assert.Contains("| music Track2 playing 0.02 |", output);
        Assert.Contains("| cursor hidden |", output);
    }

    [Fact]
    public void QuitEndsTheRunOnlyWhileThePauseMenuIsShown()
    {
        Scene scene = new Scene();
        StringWriter output = new StringWriter();

        Assert.True(scene.Run("click=Quit", output));
        Assert.True(scene.Run("W", output));
        Assert.StartsWith("click=Quit hit nothing" + Environment.NewLine + "frame 1: ", output.ToString());
        Assert.Contains("frame 2: ", output.ToString());

        Assert.True(scene.Run("Escape", output));
        Assert.True(scene.Run("60", output));
        Assert.False(scene.Run("click=Quit", output));
        string[] lines = output.ToString().TrimEnd().Split(Environment.NewLine);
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
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, menu.alpha);

        string output = Play(scene, "click=Options", "60", "click=Up", "M");
        Assert.Equal(0f, menu.alpha);
        Assert.Equal(1f, settings.alpha);
        Assert.DoesNotContain("hit nothing", output);

        output = Play(scene, "Escape", "110", "click=Up");
        Assert.Equal(0f, settings.alpha);
        Assert.Equal(1f, menu.alpha);
        Assert.Contains("click=Up hit nothing", output);

        output = Play(scene, "click=Resume", "60", "click=Up");
        Assert.False(pause.isPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, menu.alpha);
        Assert.Contains("click=Up hit nothing", output);
    }
}
