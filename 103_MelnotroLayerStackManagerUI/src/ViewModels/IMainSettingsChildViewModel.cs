namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>Marks a view model shown as a page of the document's settings (stackup, impedance, via spans).</summary>
    public interface IMainSettingsChildViewModel
    {
    }
}
