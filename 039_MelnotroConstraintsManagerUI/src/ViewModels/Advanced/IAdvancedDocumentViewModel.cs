/*
 * Advanced-view child view model. Beyond the shared document-view and constraint commands, it adds
 * cross-probe and custom-scope-manager commands and an observable list of available custom scopes.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.ConstraintsManager.UI.Models.Advanced;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Advanced
{
    public interface IAdvancedDocumentViewModel : IDocumentViewChildViewModel, IConstraintsViewModel
    {
        ICommand CrossProbeCommand { get; }

        ICommand OpenCustomScopeManagerCommand { get; }

        ObservableCollection<AdvancedScopeExpressionModel> AvailableCustomScopes { get; }
    }
}
