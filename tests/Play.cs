using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the example's scene in a clean engine, each test with its own save folder, and keeps
/// the logs.
/// </summary>
public static class Play
{
    public const string Unreachable = "http://127.0.0.1:1/";

    public static List<string> Logs;

    /// <summary>
    /// The game's and the stand-ins' static state as it starts, taken before the first launch.
    /// </summary>
    private static Dictionary<FieldInfo, object> initialStatics;

    public static string NewSaveFolder() => Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    public static GameObject Launch(string saveFolder, string date = "2026-12-14", string dateService = Unreachable, bool notch = false)
    {
        EngineLoop.Reset();
        initialStatics = initialStatics ?? new[] { typeof(Entry), typeof(EngineLoop) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.Name.StartsWith("<"))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
            .ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
        {
            initial.Key.SetValue(null, initial.Value is ICollection && !(initial.Value is Array) ? Activator.CreateInstance(initial.Value.GetType()) : initial.Value);
        }
        Application.persistentDataPath = saveFolder;
        Logs = new List<string>();
        Application.logMessageReceived += (message, stackTrace, type) => Logs.Add(message);
        GameObject scene = Scene.Build(dateService, date, notch);
        EngineLoop.Step(1 / 60f);
        return scene;
    }

    public static string NewSave(string json)
    {
        string saveFolder = NewSaveFolder();
        Directory.CreateDirectory(saveFolder);
        File.WriteAllText(Path.Combine(saveFolder, "PlayerData.json"), json);
        return saveFolder;
    }

    /// <summary>
    /// The screen on one line: each active GameObject with its text and sprite.
    /// </summary>
    public static string Screen(GameObject scene) => string.Join(" ", Scene.Describe(scene).Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));

    public static void Hit(double amount, bool notCountInDamageRate = false)
        => Entry.Instance.stickmanMan.TakeDamage(new StickmanDamage { amount = amount, notCountInDamageRate = notCountInDamageRate });

    /// <summary>
    /// Runs frames until the condition holds, for what answers from another thread.
    /// </summary>
    public static void WaitUntil(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            EngineLoop.Step(0.01f);
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }
}
