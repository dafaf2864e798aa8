// The start: a small player program that does Unity's part for the game's scripts. It loads a scene,
// then reads the player's actions from standard input, one a line, and runs a frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "HomePage1");
        string line;
        while ((line = Console.ReadLine()) != null)
            Do(line);
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>
    /// Carries out one action: tap, drag, touch, wait or show.
    /// </summary>
    public static void Do(string line)
    {
        var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        if (words.Count == 0 || line.TrimStart().StartsWith("#"))
            return;
        string verb = words[0];
        int needs = verb == "drag" || verb == "touch" ? 3 : 2;
        if (words.Count != needs || !new[] { "tap", "drag", "touch", "wait", "show" }.Contains(verb))
        {
            Console.WriteLine("error: cannot read: " + line);
            return;
        }
        if (verb == "wait")
        {
            if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Console.WriteLine("error: cannot read: " + line);
            else
                Engine.Run(seconds);
            return;
        }
        if (verb == "show")
        {
            Show(words[1]);
            return;
        }
        var first = Active(words[1]);
        var second = words.Count > 2 ? Active(words[2]) : null;
        if (first == null || (words.Count > 2 && second == null))
            return;
        if (verb == "tap" && Engine.Press(first))
            Engine.Send(first, "OnMouseUp", null);
        if (verb == "drag")
            Drag(first, second);
        if (verb == "touch")
            Engine.Contact(first, second);
        Engine.Step();
    }

    /// <summary>
    /// Press, move onto the other object, let go. The two meet only when the drag really moved the
    /// piece: it has a Drag and Drag.flag is off.
    /// </summary>
    private static void Drag(GameObject piece, GameObject onto)
    {
        if (!Engine.Press(piece))
            return;
        bool moves = piece.GetComponent<global::Drag>() != null && !global::Drag.flag;
        Input.mousePosition = onto.transform.position;
        Engine.Send(piece, "OnMouseDrag", null);
        if (moves)
            Engine.Contact(piece, onto);
        if (piece.activeInHierarchy)
            Engine.Send(piece, "OnMouseUp", null);
    }

    private static GameObject Active(string name)
    {
        var found = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (found == null)
            Console.WriteLine("error: no active object " + name);
        return found;
    }

    private static void Show(string name)
    {
        var found = Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            Console.WriteLine("error: no object " + name);
            return;
        }
        Console.WriteLine(name + ": " + (found.activeInHierarchy ? "active" : "inactive") + (found.tag == "Untagged" ? "" : ", tag " + found.tag));
        foreach (var component in found.GetComponents<Component>())
            Console.WriteLine("  " + component);
    }
}
