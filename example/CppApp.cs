// Stand-in for the C++ app that hosts the player: it prints what it gets and answers as the app would.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The app's side of PPPUNITY2CPP: listens for speech between 33 and 34, shows notifications (32)
/// after their time and hands them back when the visitor opens them.
/// </summary>
public class CppApp
{
    bool listening;
    readonly List<(float due, string message)> notifications = new List<(float, string)>();

    public CppApp()
    {
        PPPUNITY2CPP.Instance.sendToCpp = Receive;
    }

    void Receive(string message)
    {
        var map = PPPUNITY2CPP.getMapWithString(message);
        System.Console.WriteLine("app <- " + Text(map));
        map.TryGetValue("UNITY2CPP_TYPE_KEY", out var type);
        if (type == "33" || type == "34")
        {
            listening = type == "33";
        }
        else if (type == "32")
        {
            notifications.Add((Time.time + float.Parse(map["time"]), message));
        }
    }

    /// <summary>
    /// What the visitor says to the robot, heard only while listening.
    /// </summary>
    public void Say(string words)
    {
        if (!listening)
        {
            System.Console.WriteLine("app: not listening");
            return;
        }
        Send(PPPUNITY2CPP.getStringWithMap(new Dictionary<string, string> { ["UNITY2CPP_TYPE_KEY"] = "33", ["msg"] = words }));
    }

    /// <summary>
    /// Shows each notification whose time has come, and hands it back as opened.
    /// </summary>
    public void Update()
    {
        foreach (var notification in notifications.ToArray())
        {
            if (notification.due <= Time.time)
            {
                notifications.Remove(notification);
                Send(notification.message);
            }
        }
    }

    static void Send(string message)
    {
        System.Console.WriteLine("app -> " + Text(PPPUNITY2CPP.getMapWithString(message)));
        PPPUNITY2CPP.Instance.receiveMessage(message);
    }

    static string Text(Dictionary<string, string> map)
    {
        return string.Join(", ", map.Select(pair => pair.Key + "=" + pair.Value));
    }
}
