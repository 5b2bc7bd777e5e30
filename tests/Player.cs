using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Drives the example as its user does, and reads what it prints and shows.
/// </summary>
static class Player
{
    public const string Page = "OpenURL http://www.mafengwo.cn/poi/6326398.html";

    /// <summary>
    /// Types the commands into the example; returns what was printed.
    /// </summary>
    public static string Run(params string[] lines)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var line in lines)
            {
                Program.Run(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// The open dialogs, the root objects carrying a dialog but no UI root.
    /// </summary>
    public static string Dialogs()
    {
        var dialogs = SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.GetComponent<UIDialogBase>() && !o.GetComponent<UIRootBase>());
        return string.Join(", ", dialogs.Select(o => o.name));
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.ToString(), actual.ToString());
    }
}
