using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Statics outlive scenes, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the player, as a user does, and returns what it printed.
/// </summary>
public static class Play
{
    public static string Start(string scene, params string[] actions)
    {
        var started = Capture(() => Player.Start(scene));
        return started + Then(actions);
    }

    public static string Then(params string[] actions)
    {
        return Capture(() =>
        {
            foreach (var action in actions)
                Player.Do(action);
        });
    }

    public static GameObject Object(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    /// <summary>
    /// The scenes that loaded, in order.
    /// </summary>
    public static List<string> Loads(string printed)
    {
        return printed.Split('\n').Where(l => l.StartsWith("scene: ")).Select(l => l.Substring(7).Trim()).ToList();
    }

    /// <summary>
    /// The button has been tweened onto the screen.
    /// </summary>
    public static void AssertOnScreen(string button = "next")
    {
        Assert.InRange(Object(button).transform.localPosition.x, 3.6f, 4.2f);
    }

    private static string Capture(Action act)
    {
        var before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
