// Stand-in for the Unity engine: what GameController uses, and a clock that Time.Advance moves a frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class SerializeField : System.Attribute { }
public record struct Vector2(float x, float y);
public record WaitForSeconds(float seconds);

public class GameObject
{
    public bool activeSelf;
    public void SetActive(bool value) => activeSelf = value;
}

public static class Random
{
    public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.Next(16777217) / 16777216f;
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
    public static event System.Action quitting;
    public static void Quit() => quitting?.Invoke();
}

public static class Time
{
    static float time;
    static readonly List<(float due, IEnumerator routine)> waiting = new();

    internal static void Run(IEnumerator routine)
    {
        // Only WaitForSeconds yields work in this stub: yielding anything else, such as null,
        // throws on the cast, whereas Unity waits a frame.
        if (routine.MoveNext()) waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, routine));
    }

    public static void Advance(float seconds)
    {
        time += seconds;
        var due = waiting.FindAll(w => w.due <= time);
        waiting.RemoveAll(w => w.due <= time);
        due.ForEach(w => Run(w.routine));
    }
}

public class MonoBehaviour
{
    public void StartCoroutine(IEnumerator routine) => Time.Run(routine);
}
