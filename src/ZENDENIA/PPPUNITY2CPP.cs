using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Messages between the player and the C++ app that hosts it: maps flattened to
/// key=value&amp;key=value, escaped, with their type under UNITY2CPP_TYPE_KEY.
/// </summary>
public class PPPUNITY2CPP
{
    public static PPPUNITY2CPP Instance = new PPPUNITY2CPP();

    /// <summary>
    /// Set by the app; with none set a message goes nowhere.
    /// </summary>
    public Action<string> sendToCpp;

    private readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();

    /// <summary>
    /// Sends the map; the callback waits for the app's message of the same type.
    /// </summary>
    public void sendMessage(Dictionary<string, string> map, Action<string> callback = null)
    {
        if (callback != null)
        {
            callbacks[map["UNITY2CPP_TYPE_KEY"]] = callback;
        }
        sendToCpp?.Invoke(getStringWithMap(map));
    }

    /// <summary>
    /// A message from the app: the callback waiting under its type is taken off and called; a
    /// notification (32) that none waits for opens the dialog named by its msg.
    /// </summary>
    public void receiveMessage(string str)
    {
        var map = getMapWithString(str);
        map.TryGetValue("UNITY2CPP_TYPE_KEY", out var type);
        if (type != null && callbacks.TryGetValue(type, out var callback))
        {
            callbacks.Remove(type);
            callback(str);
        }
        else if (type == "32")
        {
            DialogMgr.instance.PushDialogImmediately(map["msg"]);
        }
    }

    public static string getStringWithMap(Dictionary<string, string> map)
    {
        return string.Join("&", map.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value)));
    }

    public static Dictionary<string, string> getMapWithString(string str)
    {
        var map = new Dictionary<string, string>();
        foreach (var pair in str.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = pair.Split(new[] { '=' }, 2);
            map[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
        }
        return map;
    }
}
