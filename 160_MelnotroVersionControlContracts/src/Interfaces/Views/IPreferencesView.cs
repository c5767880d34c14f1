namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    /// <summary>
    /// A preferences page's view: the host's options form is the page's view model.
    /// </summary>
    public interface IPreferencesView
    {
        DXP.OptionsForm GetOptionsForm();
    }
}
