// Stand-in for the Unity editor's scenes and prefabs: builds what they would hold, as plain objects.
using System;
using System.Linq;
using System.Reflection;
using BELSALIA;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the scenes BELSALIA and SceneShiNei when they load, and the prefabs under Prefabs2D/.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Dialogs whose art and code are not in the project: a blank dialog stands in for each.
    /// </summary>
    static readonly string[] placeholders = { "BELSALIA.DaKaDialog", "BELSALIA.DingPiaoDetailDialog", "VideoDialog" };

    public static void Register()
    {
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        Resources.loader = Load;
    }

    static void Build(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        Make("Main Camera", null, new Vector3(0, 60, -40), typeof(Camera)).transform.eulerAngles = new Vector3(30, 0, 0);
        if (scene.name == "SceneShiNei")
        {
            Fill(Make("UIRoot", null, new Vector3(), typeof(UIRootShiNei)).GetComponent<UIRootShiNei>());
            return;
        }
        var gujian = Make("gujian", Make("Models", null, new Vector3()).transform, new Vector3()).transform;
        Make("WuYe", gujian, new Vector3(-40, 0, 120));
        Make("SceneShiNei", gujian, new Vector3(60, 0, 140));
        var nav = Make("Nav", null, new Vector3()).transform;
        Make("objEye", Make("navAgent", nav, new Vector3(0, -66.064f, 100), typeof(NavMeshAgent)).transform, new Vector3(0, 1.7f, 0));
        var word = Make("objRobotWord", Make("agentRobot", nav, new Vector3(-32.99f, -66.064f, 73.65f), typeof(NavMeshAgent)).transform, new Vector3(0, 3, 0));
        Make("txtRobotWord", word.transform, new Vector3(), typeof(TextMesh));
        word.SetActive(false);
        Make("lineRender", nav, new Vector3(), typeof(LineRenderer));
        Fill(Make("UIRoot", null, new Vector3(), typeof(UIRootBELSALIA)).GetComponent<UIRootBELSALIA>());
    }

    /// <summary>
    /// Prefabs2D/NAME: an object with the component of class NAME, or a blank dialog.
    /// </summary>
    static Object Load(string path)
    {
        var name = path.Replace("Prefabs2D/", "");
        var type = typeof(UIRootBELSALIA).Assembly.GetType(name) ?? (placeholders.Contains(name) ? typeof(Placeholder) : null);
        if (type == null)
        {
            return null;
        }
        var obj = new GameObject(name);
        Fill(obj.AddComponent(type));
        return obj;
    }

    static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
    {
        var obj = new GameObject(name, components);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = position;
        return obj;
    }

    /// <summary>
    /// What the editor would have serialized: each empty public field of an object type gets a
    /// child named after it; an array gets a child holding six, named 0 to 5, a step apart.
    /// </summary>
    static void Fill(Component component)
    {
        foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (field.GetValue(component) != null || !typeof(Object).IsAssignableFrom(type))
            {
                continue;
            }
            if (!field.FieldType.IsArray)
            {
                field.SetValue(component, Part(type, field.Name, component.transform, new Vector3()));
                continue;
            }
            var array = Array.CreateInstance(type, 6);
            var holder = Make(field.Name, component.transform, new Vector3()).transform;
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Part(type, i.ToString(), holder, new Vector3(i * 10, 0, 0)), i);
            }
            field.SetValue(component, array);
        }
    }

    static Object Part(Type type, string name, Transform parent, Vector3 position)
    {
        var ui = type.Namespace == "UnityEngine.UI" ? new[] { typeof(RectTransform) } : new Type[0];
        var obj = Make(name, parent, position, ui);
        return type == typeof(GameObject) ? obj : obj.AddComponent(type);
    }
}

/// <summary>
/// A blank dialog standing in for one that is not in the project; it keeps its scene data.
/// </summary>
public class Placeholder : UIDialogBase
{
    public object[] sceneData;

    public override void OnSceneActivated(params object[] sceneData)
    {
        this.sceneData = sceneData;
    }
}
