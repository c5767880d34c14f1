namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog
{
    /// <summary>The message the open dialog sends (DevExpress messenger) when its "up one folder" key is pressed.</summary>
    public class HotkeyMessage
    {
    }
}
