using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of open dialogs.
/// </summary>
public class DialogMgr
{
    public static DialogMgr instance = new DialogMgr();

    private readonly List<UIDialogBase> dialogs = new List<UIDialogBase>();

    public bool IsDialogActive
    {
        get { return dialogs.Count > 0; }
    }

    /// <summary>
    /// Opens the dialog prefab at path on top, with no opening animation, and hands it the scene data.
    /// </summary>
    public void PushDialogImmediately(string path, params object[] sceneData)
    {
        var dialog = Object.Instantiate(Resources.Load<GameObject>(path)).GetComponent<UIDialogBase>();
        dialogs.Add(dialog);
        dialog.OnSceneActivated(sceneData);
    }

    /// <summary>
    /// Closes the dialog on top: deactivated first, then destroyed.
    /// </summary>
    public void OnBackPressed()
    {
        if (dialogs.Count == 0)
        {
            return;
        }
        var dialog = dialogs[dialogs.Count - 1];
        dialogs.RemoveAt(dialogs.Count - 1);
        dialog.OnSceneDeactivated();
        Object.Destroy(dialog.gameObject);
    }
}
