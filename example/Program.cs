using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds and plays the scene, and takes typed commands as the player's taps.
/// </summary>
public static class Program
{
    private const float FrameTime = 1 / 60f;

    public static void Main(string[] args)
    {
        int data = Array.IndexOf(args, "--data"), date = Array.IndexOf(args, "--date");
        if (data >= 0)
        {
            Application.persistentDataPath = Path.GetFullPath(args[data + 1]);
        }

        using (var dateService = new DateService(Scene.FreePort()))
        {
            GameObject scene = Scene.Build(dateService.Url, date >= 0 ? args[date + 1] : null, args.Contains("--notch"));
            EngineLoop.Step(FrameTime);

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), scene);
                EngineLoop.Step(FrameTime);
            }
            EngineLoop.Quit();
        }
    }

    private static void Run(string[] words, GameObject scene)
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "hit":
                Entry.Instance.stickmanMan.TakeDamage(new StickmanDamage { amount = double.Parse(words[1], CultureInfo.InvariantCulture) });
                break;
            case "wait":
                for (float waited = 0; waited < float.Parse(words[1], CultureInfo.InvariantCulture); waited += FrameTime)
                {
                    EngineLoop.Step(FrameTime);
                    Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
                }
                break;
            case "focus":
                EngineLoop.Focus(bool.Parse(words[1]));
                break;
            case "screen":
                Console.Write(Scene.Describe(scene));
                break;
            default:
                Press(words);
                break;
        }
    }

    /// <summary>
    /// A button wired to a public method of one of the GameObject's components, or of the GameObject.
    /// </summary>
    public static void Press(params string[] words)
    {
        GameObject target = GameObject.Find(words[0]);
        if (target == null || words.Length < 2)
        {
            Console.WriteLine($"No GameObject named {words[0]}, or no method given");
            return;
        }

        foreach (object component in target.GetComponents<MonoBehaviour>().Append<object>(target))
        {
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                try
                {
                    object result = method.Invoke(component, arguments);
                    Console.Write(method.ReturnType == typeof(void) ? "" : result + Environment.NewLine);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
                return;
            }
        }
        Console.WriteLine($"No method {words[1]} on {words[0]}");
    }
}
