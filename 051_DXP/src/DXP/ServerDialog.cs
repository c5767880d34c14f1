namespace DXP
{
    /// <summary>
    /// The SDK's base of a plug-in's modal dialogs: a plain form (BaseForm) shown with ShowDialog.
    /// </summary>
    public class ServerDialog : BaseForm
    {
    }
}
