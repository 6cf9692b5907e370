/*
 * Base for the game's xUnit tests, which run one at a time: once, a snapshot is taken of every
 * static field in the game's assembly that is neither const nor readonly, and before each test
 * those values are written back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, empty PlayerPrefs, the game's statics as they were at
// load, the example's scenes registered, and the game's log captured.
public abstract class GameTest : IDisposable
{
    static readonly List<Tuple<FieldInfo, object>> statics = Snapshot();
    protected readonly List<string> Log = new List<string>();

    static List<Tuple<FieldInfo, object>> Snapshot()
    {
        var fields = new List<Tuple<FieldInfo, object>>();
        foreach (var type in typeof(GameState).Assembly.GetTypes())
            if (!type.IsGenericTypeDefinition)
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) fields.Add(Tuple.Create(f, f.GetValue(null)));
        return fields;
    }

    protected GameTest()
    {
        // A list is put back as a new copy of the snapshot and an array as a shallow clone, so a
        // test that changes them leaves the snapshot as it was. Any other object, such as a
        // dictionary, is put back by reference, so changes to its contents carry into later tests.
        foreach (var s in statics)
            s.Item1.SetValue(null, s.Item2 is IList list && !(list is Array) ? Activator.CreateInstance(list.GetType(), list) : s.Item2 is Array a ? a.Clone() : s.Item2);
        Host.Reset();
        Host.log = Log.Add;
        Scenes.Register();
    }

    public void Dispose() { Host.Reset(); }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
    protected static void Click(string name) { GameObject.Find(name).SendMessage("Clicked"); }
    protected bool Logged(string part) { return Log.Any(line => line.Contains(part)); }
}
