/*
 * Plays scenarios through Program.Start and Handle, checking the end of each status line after
 * button calls and elapsed seconds; every test reloads a 60-second level with its own preferences.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share static state.
public class UImanagerTests
{
    static void Begin(string prefs)
    {
        // Clears preferences left by an earlier test.
        PlayerPrefs.DeleteAll();
        Program.Start(("60 " + prefs).Split(' '));
    }

    /// <summary>
    /// ToArray makes every line run before Last picks the final reply.
    /// </summary>
    static string Run(params string[] lines) => lines.Select(Program.Handle).ToArray().Last();

    [Fact]
    public void LevelStart()
    {
        // A stale count that the level start must clear, as 0/1 below shows.
        UImanager.targetacheved = 5;
        Begin("Levelno=1 music=1");
        Assert.EndsWith("0/1 power=1 timeScale=0 audioPaused=True shown=joystricktutorial tracktutorial", Run("0"));
        Assert.EndsWith("=", Run("Reply"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Begin("Levelno=2");
        Assert.EndsWith("0 audioPaused=True shown=PauseDialog", Run("Resume", "pause"));
        Assert.EndsWith("1 audioPaused=False shown=", Run("Resume"));
    }

    [Fact]
    public void LevelTimer()
    {
        Begin("Levelno=2");
        // The 5 seconds before Resume leave the timer alone; the 2.4 after it bring 60 down to 58.
        Assert.Contains("timer=58 ", Run("5", "Resume", "2.4"));
        // 57.6 more reach the full 60 with no dialog; 0.6 beyond that fails the level.
        Assert.EndsWith("=", Run("57.6"));
        Assert.EndsWith("levelfailed", Run("0.6"));
        Assert.Contains("timeScale=1", Run("Resume", "0.1"));
    }

    [Fact]
    public void FireCompletesLevel()
    {
        Begin("Levelno=3 unlock=3");
        // Three kills at level 3 show nothing 0.9 s after Resume; 0.2 s more brings levelcomplete
        // and raises unlock from 3 to 4.
        Assert.Matches("3/3.*=$", Run("FireBtn", "FireBtn", "FireBtn", "5", "Resume", "0.9"));
        Assert.True(GameObject.FindWithTag("Player").GetComponent<AudioSource>().played);
        Assert.Matches("unlock=4 .*levelcomplete$", Run("0.2"));
        Begin("Levelno=1 unlock=5");
        Assert.Matches("unlock=5 .*levelcomplete$", Run("FireBtn", "Resume", "1.2"));
    }

    [Fact]
    public void DamageFailsLevel()
    {
        Begin("Levelno=2");
        Assert.Contains("power=0.95 ", Run("Damage"));
        Assert.EndsWith("=", Run(Enumerable.Repeat("Damage", 18).ToArray()));
        Assert.EndsWith("levelfailed", Run("Damage", "Damage"));
    }

    [Fact]
    public void HitCivilian()
    {
        Begin("Levelno=2");
        Assert.EndsWith("=", Run("hitcilivianover", "5", "Resume", "1.9"));
        Assert.EndsWith("0 audioPaused=True shown=hitCivilian", Run("0.2"));
    }

    [Fact]
    public void NextLevel()
    {
        Begin("Levelno=2");
        Assert.Matches("level=3 .*kills=0/3 .*False", Run("Next"));
        Begin("Levelno=15");
        Assert.Contains("level=1 ", Run("Next"));
    }

    [Fact]
    public void ReplayAndMainMenu()
    {
        Begin("Levelno=2");
        var old = Program.UI;
        Assert.Matches("level=2 .*kills=0/2 ", Run("FireBtn", "Reply"));
        Assert.True(old.Loading.activeSelf);
        // MainMenu loads another scene, so LayOut is skipped and Program.UI keeps the last
        // manager, whose Loading object is the only one shown.
        Assert.Matches("^scene=MainMenu.*=Loading$", Run("MainMenu"));
    }

    [Fact]
    public void TutorialsHide()
    {
        Begin("Levelno=1");
        Assert.EndsWith("=tracktutorial", Run("joytutorial"));
        Assert.EndsWith("=", Run("tracktutoria"));
    }
}
