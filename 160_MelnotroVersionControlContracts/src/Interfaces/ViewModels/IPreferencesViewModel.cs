using System.Windows.Controls;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    /// <summary>
    /// A preferences page's view model: the page's view hands itself in before it binds.
    /// </summary>
    public interface IPreferencesViewModel
    {
        void SetView(UserControl control);
    }
}
