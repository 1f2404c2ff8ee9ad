/*
 * Starts the game as the example does, with its own PlayerPrefs file and the stand-ins' default
 * settings, and plays it with taps on what the screen shows and time passing. What the game
 * printed is kept; an error in a script fails the test when the player is disposed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Player : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    // A new player, or with saved values one who has played before: the game starts again on them.
    public Player(params (string key, object value)[] saved)
    {
        PlayerPrefs.path = prefs;
        StandInDefaults();
        Console.SetOut(output);
        Scenes.Register();
        Start();
        if (saved.Length == 0) return;
        foreach (var (key, value) in saved)
        {
            if (value is int number) PlayerPrefs.SetInt(key, number);
            else PlayerPrefs.SetString(key, (string)value);
        }
        PlayerPrefs.Save();
        Start();
    }

    static void StandInDefaults()
    {
        AdmobAd.Instance().EnableAd();
        AdColony.videoReady = false;
        UnityAdsHelper.videoReady = true;
        Advertisement.videoReady = true;
        GoogleIAB.paid = false;
    }

    void Start()
    {
        Engine.Reset();
        Application.LoadLevel("MainMenuScene");
        Engine.Run(1);
    }

    // An achievements string: one digit a level.
    public static string Levels(Func<int, char> achievement) => new string(Enumerable.Range(1, 150).Select(achievement).ToArray());

    public string Printed => output.ToString();

    public string Stars => PlayerPrefs.GetString("achievementsStr");

    public int Int(string key) => PlayerPrefs.GetInt(key);

    public T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public bool Shows(string name) => Count(name) > 0;

    public int Count(string name) => Engine.screen.Count(d => d.texture == name || d.obj == name);

    // Taps the topmost button that shows this picture or belongs to this object, then plays a second.
    public void Tap(string name)
    {
        Engine.Drawn button = Engine.screen.FirstOrDefault(d => d.button && (d.texture == name || d.obj == name));
        if (button == null) throw new Xunit.Sdk.XunitException("no button " + name + " on screen:\n" + string.Join("\n", Engine.screen));
        Engine.Tap(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
        Engine.Run(1);
    }

    public void Type(string word)
    {
        foreach (char letter in word) Tap(letter.ToString());
    }

    public void Wait(float seconds) => Engine.Run(seconds);

    // The word's slots as drawn, one picture name each.
    public string[] Word => Engine.screen.Where(d => d.obj == "WordLetter(Clone)").Select(d => d.texture).ToArray();

    // The digits that a counter draws, highest first.
    public string Counter(string name) => string.Concat(GameObject.Find(name).transform.Cast<Transform>()
        .Select(t => t.GetComponent<DisplayTexture>()).Where(t => t.enabled).Reverse().Select(t => t.GetTextureName()));

    public void Dispose()
    {
        Console.SetOut(console);
        var errors = Engine.errors.ToList();
        Engine.Reset();
        StandInDefaults();
        File.Delete(prefs);
        if (errors.Count > 0) throw new AggregateException(errors);
    }
}
