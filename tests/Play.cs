// Drives one game the way the host does: a fresh data folder, the host's scenes, typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every game runs on the same statics, so parallel tests are turned off for the whole assembly.
/// </summary>
public class Play
{
    // the game's own statics as they stand before any game has run, put back for each new game
    static readonly List<KeyValuePair<FieldInfo, object>> fresh = new List<KeyValuePair<FieldInfo, object>>();

    /// <summary>
    /// This runs once, before any game starts, so the values kept are the startup ones.
    /// </summary>
    static Play()
    {
        foreach (Type t in typeof(SaveValue).Assembly.GetTypes())
        {
            // Static fields of an open generic type cannot be read without type arguments.
            if (t.ContainsGenericParameters) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) fresh.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
        }
    }

    public readonly string Data;
    public readonly StringBuilder Out = new StringBuilder();

    public Play(string scene = Game.FirstScene, string data = null)
    {
        // Statics are put back before Setup and Start, so no instance or flag from an earlier test
        // reaches this game.
        foreach (KeyValuePair<FieldInfo, object> kv in fresh) kv.Key.SetValue(null, kv.Value);
        // Each game gets a new folder unless one is given, so tests share no saved files.
        Data = data ?? Path.Combine(Path.GetTempPath(), "ptb-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Data);
        Game.Setup(Data, s => Out.AppendLine(s));
        Game.Start(scene);
    }

    // runs the commands, one a line; returns what they printed
    public string Do(string commands)
    {
        // Only text printed from here on is returned.
        int from = Out.Length;
        // Every line goes to the host as a command, including the empty one left after a trailing
        // newline.
        foreach (string line in commands.Split('\n')) Game.Do(line);
        return Out.ToString(from, Out.Length - from);
    }

    public string File(string name)
    {
        return System.IO.File.ReadAllText(Path.Combine(Data, name));
    }

    public bool Has(string name)
    {
        return System.IO.File.Exists(Path.Combine(Data, name));
    }

    public string Scene { get { return UnityEngine.Application.loadedLevelName; } }

    // level 1 (small board, cells at x = -383 + 128 col, y = 257 - 128 row): the pig at (2,0), a wooden box at (1,3),
    // a hostage at (2,3), the open door right of (2,6). This path pushes the box to (1,4), frees the hostage, leaves.
    public const string WinLevel1 = "down swine\nmove -255 1\nmove -127 1\nmove -127 129\nmove 1 129\nmove 1 1\nmove 129 1\nmove 257 1\nmove 385 1\nmove 470 1\nup";
    // level 1's two tutorial pictures: a click steps the first, Space the second, then the board comes
    public const string PastTutorial = "click 0 0\nwait 2\nkey space\nwait 3";

    // the real start: splash, logo, the main screen and a new profile "Bob"
    public static Play Profile()
    {
        Play p = new Play();
        p.Do("wait 16\nclick btnAcc(Clone)\nclick 0 150\ntype Bob\nkey return\nwait 0.5");
        return p;
    }

    // level n picked for Bob. Play on the main screen (MainScreen_Script.gotoPlayMode) and a box of the level select
    // (selectLevel_script.changeLevel) do exactly this; set here so that any level of the data opens at once
    public static Play At(int level)
    {
        Play p = Profile();
        // Bob's file is named and written before the scene changes, so the level saves into it.
        userDataSaveLoad.FILENAME = "GameData - Bob.txt";
        SaveValue.Instance.newGame();
        SaveValue.Instance.saveUserData();
        GlobalInstance.Instance.ChangeScene("PushTheBox - Game");
        GlobalInstance.Instance.LEVELSELECTED = level;
        p.Do("wait 3");
        return p;
    }

    public static Main_Script Controller()
    {
        return UnityEngine.GameObject.Find("Controller").GetComponent<Main_Script>();
    }
}
