/// <summary>
/// The UI root of a scene: its buttons reach OnClick like a dialog's, but it is never on the
/// dialog stack.
/// </summary>
public class UIRootBase : UIDialogBase
{
}
