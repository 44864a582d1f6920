// Plays the Unity player's part for the scene CharacterThirdPerson.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static float seconds;
    public static UImanager UI;

    /// <summary>
    /// Answers each input line with one status line until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args);
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Handle(line));
    }

    public static void Start(string[] args)
    {
        // args[0] is the level time in seconds; each later argument is key=value, so "Levelno=2"
        // stores 2 under Levelno.
        seconds = float.Parse(args[0]);
        foreach (var pair in args.Skip(1).Select(a => a.Split('=')))
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        // Set before LoadLevel, which calls it at once; a scene with any other name gets no
        // objects.
        Application.levelLoaded = scene => { if (scene == "CharacterThirdPerson") LayOut(); };
        Application.LoadLevel("CharacterThirdPerson");
    }

    static void LayOut()
    {
        // Set before the first Frame runs UImanager's Start.
        UImanager.leveltime = seconds;
        UI = new GameObject("UImanager").AddComponent<UImanager>();
        // Each public GameObject field gets an inactive object named after it; Handle lists the
        // active ones by name.
        foreach (var f in typeof(UImanager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(UI, new GameObject(f.Name) { activeSelf = false });
        UI.PowerBar = new Image();
        UI.TimerText = new Text();
        UI.totaltarget = new Text();
        UI.target = Enumerable.Range(1, 15).ToArray();
        var robot = new GameObject("robot") { tag = "Player" };
        robot.AddComponent<playercontroller>();
        robot.AddComponent<AudioSource>();
        new GameObject("camera") { tag = "MainCamera" }.AddComponent<RayCast>();
        // One enemy per target entry, fifteen in all.
        foreach (var i in UI.target)
            new GameObject("enemy") { tag = "Enemy" }.AddComponent<Collider>();
        // Runs every Start with no time passing.
        MonoBehaviour.Frame(0);
    }

    public static string Handle(string line)
    {
        // A number is seconds played in 0.1-second frames, so "0.3" gives three frames and "0"
        // none; any other line names a public UImanager method, called with no arguments.
        if (float.TryParse(line, out var s))
            for (; s > 0.05f; s -= 0.1f)
                MonoBehaviour.Frame(0.1f);
        else
            typeof(UImanager).GetMethod(line).Invoke(UI, null);
        return $"scene={Application.loadedLevelName} level={PlayerPrefs.GetInt("Levelno")} unlock={PlayerPrefs.GetInt("unlock")} timer={UI.TimerText.text} " +
            $"kills={UImanager.targetacheved}/{UI.totaltarget.text} power={UI.PowerBar.fillAmount} timeScale={Time.timeScale} audioPaused={AudioListener.pause} shown=" +
            string.Join(" ", typeof(UImanager).GetFields().Select(f => f.GetValue(UI)).OfType<GameObject>().Where(g => g.activeSelf).Select(g => g.name));
    }
}
