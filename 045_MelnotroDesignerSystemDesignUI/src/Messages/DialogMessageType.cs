namespace Melnotro.Designer.SystemDesign.UI.Messages
{
    /// <summary>
    /// What a dialog message asks of the open dialog windows.
    /// </summary>
    public enum DialogMessageType
    {
        Close,
    }
}
