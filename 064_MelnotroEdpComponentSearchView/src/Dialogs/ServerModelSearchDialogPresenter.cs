/*
 * Shows the search dialog for picking server models of one ModelKind. Only managed sources are
 * allowed, and Accept is enabled only while exactly one component is selected. ShowModal stores
 * the kind, and DoSearch builds the sources for it and starts a search with an empty keyword. The
 * result always holds managed ids and never a revision.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs
{
    public class ServerModelSearchDialogPresenter : SearchDialogPresenterBase
    {
        private ModelKind modelKind;

        public ServerModelSearchDialogPresenter(ComponentSearchControl control, ComponentSearchViewModel viewModel, IInternalOptions options) : base(control, viewModel)
        {
            options.IsOnlyManagedSources = true;
            viewModel.Mode = ComponentsPanelMode.ServerModelsSearch;
            viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
        }

        protected override string DefaultDialogName { get; } = "Models Search";

        /// <summary>
        /// Neither HelpKey nor SettingsKeyFormat is assigned, so both are null; the null format
        /// gives an empty settings key in the base class.
        /// </summary>
        protected override HelpKey HelpKey { get; }

        protected override string SettingsKeyFormat { get; }

        private void ViewModel_SelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
        {
            // A null selection gives null?.Count(), which is not equal to 1, so Accept is
            // disabled.
            DialogModel.CanAccept = selectedComponents?.Count() == 1;
        }

        public SearchDialogResult ShowModal(ModelKind modelKind)
        {
            // Stored before ShowModalCore because DoSearch, which runs inside it, reads the kind.
            this.modelKind = modelKind;
            return ShowModalCore(false);
        }

        protected override void DoSearch()
        {
            ViewModel.SearchSourcesViewModel.CreateSourcesForModelsSearch(modelKind);
            // Without a current source context, no search is started.
            ViewModel.SearchSourcesViewModel.GetCurrentSourceContext()?.SearchContextViewModel
                .StartSearchCommand.Execute(string.Empty);
        }

        /// <summary>
        /// Unlike the base, this sets neither IsManaged nor the revision flags, and treats every
        /// pick as managed. ShowModal passes multiSelect false, so only the single branch runs from
        /// this class.
        /// </summary>
        protected override void SetDialogResult(bool returnRevision, bool multiSelect, SearchDialogResult dialogResult)
        {
            if (multiSelect)
            {
                var selectedComponents = GetSelectedComponents(multiSelect).ToList();
                if (!selectedComponents.Any())
                {
                    dialogResult.IsSuccess = false;
                    return;
                }

                dialogResult.ManagedComponentsList.AddRange(selectedComponents.Select(c => c.GetManagedId()));
            }
            else
            {
                var selectedComponent = GetSelectedComponents(multiSelect).FirstOrDefault();
                if (selectedComponent == null)
                {
                    dialogResult.IsSuccess = false;
                    return;
                }

                dialogResult.ManagedComponentsList.Add(selectedComponent.GetManagedId());
            }

        }
    }
}
