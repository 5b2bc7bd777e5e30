using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every dialog: each button under it reaches OnClick; DialogMgr calls the scene hooks.
/// </summary>
public class UIDialogBase : MonoBehaviour
{
    protected virtual void Awake()
    {
        foreach (var btn in GetComponentsInChildren<Button>(true))
        {
            btn.onClick.AddListener(() => OnClick(btn));
        }
    }

    public virtual void OnClick(Button btn)
    {
    }

    public virtual void OnSceneActivated(params object[] sceneData)
    {
    }

    public virtual void OnSceneDeactivated()
    {
    }

    /// <summary>
    /// Closes the dialog on top.
    /// </summary>
    public virtual void OnBackPressed()
    {
        DialogMgr.instance.OnBackPressed();
    }
}
