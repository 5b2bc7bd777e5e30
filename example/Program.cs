// The start: the player in its host, with typed commands in place of the mouse and the app's microphone.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads scene BELSALIA, then runs one command a line and one frame after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame lasts a thirtieth of a second; both the engine step and the wait command count in
    /// these frames.
    /// </summary>
    const float frame = 1 / 30f;
    /// <summary>
    /// Set in Start and used by every Frame, so Start must run before Run or Frame.
    /// </summary>
    static CppApp app;

    public static void Main()
    {
        Start();
        Console.WriteLine("commands: click PATH, say WORDS, wait SECONDS, ls [PATH], show PATH, quit");
        string line;
        // Reads lines until input ends or a quit command; each command is followed by one frame.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    public static void Start()
    {
        // The scene builder and the app are hooked up before LoadScene, so BELSALIA is built as it
        // loads and the app hears what the scripts send when they wake.
        Scene.Register();
        app = new CppApp();
        SceneManager.LoadScene("BELSALIA");
        // One frame after loading gives the new objects a first update before the first command.
        Frame();
    }

    /// <summary>
    /// Runs one command; false for quit.
    /// </summary>
    public static bool Run(string line)
    {
        // Splits only at the first space, so in "say hello there" the argument stays "hello
        // there"; a command alone gets an empty argument.
        var words = line.Trim().Split(new[] { ' ' }, 2);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        // A bad path, a missing object or an unparsable number is printed, and the frame after it
        // still runs.
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "click":
                    Click(Find(arg));
                    break;
                case "say":
                    app.Say(arg);
                    break;
                case "wait":
                    // Seconds become whole frames: "wait 1" runs Math.Round(1 / (1/30)) = 30
                    // frames, while "wait 0.01" rounds 0.3 to 0 and runs none, apart from the
                    // frame every command gets.
                    for (int i = (int)Math.Round(float.Parse(arg) / frame); i > 0; i--)
                    {
                        Frame();
                    }
                    break;
                case "ls":
                    // With no argument, ls lists the scene's roots; otherwise it lists the direct
                    // children of the object at the path.
                    var parent = arg == "" ? null : Find(arg).transform;
                    var objects = parent == null ? SceneManager.GetActiveScene().GetRootGameObjects() : Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject).ToArray();
                    foreach (var obj in objects)
                    {
                        Console.WriteLine(obj.name + (obj.activeSelf ? "" : " (inactive)"));
                    }
                    break;
                case "show":
                    Show(Find(arg));
                    break;
                // A blank line does nothing but still advances one frame.
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
        // Every command but quit advances one frame, so its effects settle before the next line is
        // read.
        Frame();
        return true;
    }

    static void Frame()
    {
        // The engine steps first, so the app's Update sees the new Time.time and hands back
        // notifications due in this frame.
        Engine.Frame(frame);
        app.Update();
    }

    /// <summary>
    /// A root object's name, then the names down to the object; inactive ones too.
    /// </summary>
    static GameObject Find(string path)
    {
        // Splits at the first slash only: "UIRoot/a/b" picks the first root named UIRoot, and
        // Transform.Find then walks "a/b" below it.
        var names = path.Split(new[] { '/' }, 2);
        var root = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(r => r.name == names[0]);
        var found = root == null ? null : names.Length > 1 ? root.transform.Find(names[1]) : root.transform;
        if (found == null)
        {
            throw new ArgumentException("no object at " + path);
        }
        return found.gameObject;
    }

    /// <summary>
    /// A toggle flips, a button is pressed, anything else is clicked as a 3D object.
    /// </summary>
    static void Click(GameObject obj)
    {
        // The toggle is checked first, so an object with both a toggle and a button is only
        // toggled.
        var toggle = obj.GetComponent<Toggle>();
        var button = obj.GetComponent<Button>();
        if (toggle)
        {
            toggle.isOn = !toggle.isOn;
        }
        else if (button)
        {
            button.onClick.Invoke();
        }
        else
        {
            // Reaches Event3D's handler the way a real mouse click would.
            obj.SendMessage("OnMouseUpAsButton");
        }
    }

    static void Show(GameObject obj)
    {
        var t = obj.transform;
        Console.WriteLine($"{obj.name}: active={obj.activeSelf} position={t.position} rotation={t.eulerAngles} scale={t.localScale}");
        foreach (var component in obj.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var type = component.GetType();
            // DeclaredOnly keeps to members the component's own class declares, leaving out
            // inherited ones.
            const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            // Indexers are skipped, because GetValue cannot read them without index arguments.
            var values = type.GetFields(own).Select(f => f.Name + "=" + Format(f.GetValue(component)))
                .Concat(type.GetProperties(own).Where(p => p.CanRead && p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Format(p.GetValue(component))));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
        }
    }

    static string Format(object value)
    {
        if (value is UnityEngine.Object obj)
        {
            // A destroyed object tests false and prints null; a component prints its object's
            // name.
            return !obj ? "null" : obj is Component c ? c.gameObject.name : obj.name;
        }
        // Strings are excluded because they are enumerable as chars; other collections print their
        // items in brackets through Format.
        if (value is IEnumerable list && !(value is string))
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        }
        return value == null ? "null" : value.ToString();
    }
}
