using System.Windows.Controls;
using Melnotro.Designer.InteractiveProperties.Contracts.Common;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The panel's view service: the view (a control holding the properties panel) built for a
    /// view model in a display mode. The options pages pass false as the last argument.
    /// </summary>
    public interface IViewManagementService
    {
        UserControl GetViewForViewModel(IViewModel viewModel, DisplayMode displayMode, bool value);
    }
}
