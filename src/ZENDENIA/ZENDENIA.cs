using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers: repeated delayed calls, and the first value a property had.
/// </summary>
public static class ZENDENIA
{
    private static Runner runner;
    private static readonly Dictionary<object, Dictionary<string, object>> originals = new Dictionary<object, Dictionary<string, object>>();

    /// <summary>
    /// Calls action(0) to action(count - 1), one each interval seconds, the first after one
    /// interval; the loop runs on an object of the current scene and ends with it.
    /// </summary>
    public static void DelayLoop(uint count, float interval, Action<uint> action)
    {
        if (!runner)
        {
            runner = new GameObject("ZENDENIA").AddComponent<Runner>();
        }
        runner.StartCoroutine(Loop(count, interval, action));
    }

    private static IEnumerator Loop(uint count, float interval, Action<uint> action)
    {
        for (uint i = 0; i < count; i++)
        {
            yield return new WaitForSeconds(interval);
            action(i);
        }
    }

    /// <summary>
    /// The value of target's property name as it was the first time it was asked for.
    /// </summary>
    public static object getPropertyOriginal(object target, string name)
    {
        if (!originals.TryGetValue(target, out var values))
        {
            originals[target] = values = new Dictionary<string, object>();
        }
        if (!values.TryGetValue(name, out var value))
        {
            values[name] = value = target.GetType().GetProperty(name).GetValue(target);
        }
        return value;
    }

    /// <summary>
    /// Runs the loops.
    /// </summary>
    private class Runner : MonoBehaviour
    {
    }
}
