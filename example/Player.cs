// The Unity player's part.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
    // The scene, in code; returns ResultManager's object.
    public static GameObject Load()
    {
        var manager = new GameObject("ResultManager", typeof(ResultManager));
        // Each prefab's name must match a non-public instance field of ResultManager, which is set
        // here by reflection; the prefabs stay out of the scene, so Frame never updates them.
        foreach (var prefab in new[] { new GameObject("yao"), new GameObject("box"), new GameObject("bo"),
            new GameObject("knife", typeof(Knife), typeof(AudioSource)), new GameObject("jumpBall", typeof(JumpBall), typeof(AudioSource)) })
            typeof(ResultManager).GetField(prefab.name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager.GetComponent<ResultManager>(), prefab);
        Engine.scene.Clear();
        // The scene then holds PublicData at index 0 and the manager at 1, so spawned objects
        // start at index 2.
        Engine.scene.AddRange(new[] { new GameObject("PublicData", typeof(PublicData)), manager });
        return manager;
    }

    static void Main(string[] args)
    {
        var manager = Load();
        // Arguments come in pairs, such as Result 4 AddYao 0.5; Result takes an int, other
        // messages take a float read in invariant culture, and an unpaired last argument is
        // ignored.
        for (int i = 0; i + 1 < args.Length; i += 2)
            manager.SendMessage(args[i], args[i] == "Result" ? int.Parse(args[i + 1]) : (object)float.Parse(args[i + 1], CultureInfo.InvariantCulture));
        foreach (var g in Engine.scene.Skip(2)) Say(0, g, "spawned");
        var sounds = Engine.scene.Select(g => g.GetComponent<AudioSource>()).Where(s => s != null).ToList();
        for (int f = 1; sounds.Count > 0; f++)
        {
            var plays = sounds.Select(s => s.plays).ToArray();
            Engine.Frame(1 / 60f);
            for (int i = 0; i < plays.Length; i++)
                Say(f, sounds[i].gameObject, !Engine.scene.Contains(sounds[i].gameObject) ? "removed" : sounds[i].plays > plays[i] ? "sounds" : f % 30 == 0 ? "moves" : null);
            sounds.RemoveAll(s => !Engine.scene.Contains(s.gameObject));
        }
    }

    static void Say(int frame, GameObject g, string what)
    {
        if (what != null) Console.WriteLine($"{frame / 60f:F2}s {g.name} {what} at ({g.transform.position.x:F2}, {g.transform.position.y:F2})");
    }
}
