/*
 * Contract for the main view model. It holds the observable list of child views, the selected one
 * and the current view type. It also exposes cross-probe options, a sync flag with its command,
 * the command proxy and the help widget service.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.Implementation.CrossProbe;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public interface IMainViewModel
    {
        CrossProbeOptions CrossProbeOptions { get; }

        bool IsSyncRequired { get; }

        ObservableCollection<IDocumentViewChildViewModel> ChildViews { get; }

        IDocumentViewChildViewModel SelectedView { get; set; }

        ConstraintsViewType CurrentViewType { get; set; }

        ICommandProxyManager CommandProxy { get; }

        IHelpWidgetService HelpWidgetService { get; }

        ICommand SynchronizationCommand { get; }

        void UnloadData();
    }
}
