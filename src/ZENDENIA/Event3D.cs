using System;
using UnityEngine;

/// <summary>
/// Click on a 3D object: runs the actions added to it.
/// </summary>
public class Event3D : MonoBehaviour
{
    private Action actions;

    public static void addEvent(GameObject obj, Action action)
    {
        var event3D = obj.GetComponent<Event3D>() ?? obj.AddComponent<Event3D>();
        event3D.actions += action;
    }

    void OnMouseUpAsButton()
    {
        actions?.Invoke();
    }
}
