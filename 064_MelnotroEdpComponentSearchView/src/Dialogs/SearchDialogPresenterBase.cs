/*
 * Base class for presenters that show a ComponentSearchControl as a dialog and turn the selection
 * into a SearchDialogResult. The constructor resolves the options manager and switches the view
 * model to dialog mode. ShowModalCore binds the control, runs the subclass's DoSearch, and shows
 * the dialog. When the dialog is accepted, it fills the result from the selected components and
 * saves settings. The dialog model is built on first use from the subclass's HelpKey,
 * SettingsKeyFormat and DefaultDialogName, so these must be set before anything reads DialogModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.ComponentSearch.View.Views;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs
{
    public abstract class SearchDialogPresenterBase : ViewModelBase
    {
        private readonly IComponentSearchOptionsManager optionsManager;
        private SearchDialogModel dialogModel;

        protected SearchDialogPresenterBase(ComponentSearchControl control, ComponentSearchViewModel viewModel)
        {
            var viewContainer = new ViewContainer();
            optionsManager = viewContainer.Resolve<IComponentSearchOptionsManager>();
            Control = control;
            ViewModel = viewModel;
            ViewModel.DialogMode = true;
        }

        protected ComponentSearchControl Control { get; }
        protected ComponentSearchViewModel ViewModel { get; }

        /// <summary>
        /// Created lazily because it reads overridden members; derived constructors assign HelpKey
        /// only after this base constructor has run.
        /// </summary>
        protected SearchDialogModel DialogModel => dialogModel ??= CreateDialogModel();

        protected virtual string DefaultDialogName { get; } = "Component Search";

        protected abstract HelpKey HelpKey { get; }
        protected abstract string SettingsKeyFormat { get; }

        protected abstract void DoSearch();

        /// <summary>
        /// Multi-select returns RealSelectedItems, or null when there is no current category
        /// context. Single select always returns a one-element list, whose element may be null.
        /// </summary>
        protected IEnumerable<ComponentViewModel> GetSelectedComponents(bool multiSelect = false)
        {
            if (multiSelect)
            {
                return ViewModel.CurrentCategoryContext?.SearchContextViewModel.ComponentDetailsViewModel
                    .RealSelectedItems;
            }

            return new List<ComponentViewModel>
            {
                ViewModel.CurrentCategoryContext?.SearchContextViewModel.ComponentDetailsViewModel
                    .CurrentComponent
            };
        }

        /// <summary>
        /// DataContext is set before DoSearch so the search fills the bound view. Settings are
        /// saved whenever the dialog was accepted, even if SetDialogResult then sets IsSuccess to
        /// false. OnClosing runs on both paths.
        /// </summary>
        protected SearchDialogResult ShowModalCore(bool returnRevision, bool multiSelect = false)
        {
            Control.DataContext = ViewModel;

            DoSearch();

            var performanceTracker =
                new PerformanceTracker(PerformanceAnalytics.GetServerPerformanceScope(), "CS.ReplaceDialog.Open");
            var isSuccess = DialogContentPresenter.Show(Control, DialogModel, performanceTracker);
            var result = new SearchDialogResult { IsSuccess = isSuccess };
            if (isSuccess)
            {
                SetDialogResult(returnRevision, multiSelect, result);
                ViewModel.SaveSettings();
                ViewModel.RaiseSettingsSavedEvent();
            }

            OnClosing();

            return result;
        }

        /// <summary>
        /// Gives null when there is no current component or no category context.
        /// </summary>
        public int? SelectedComponentIndex
        {
            get
            {
                var component = GetSelectedComponents().First();
                if (component != null)
                {
                    return ViewModel.CurrentCategoryContext?.SearchContextViewModel.SearchResultViewModel
                        .FoundComponents.IndexOf(component);
                }

                return null;
            }
        }

        private SearchDialogModel CreateDialogModel()
        {
            // An empty or null format skips the options manager and gives an empty settings key.
            var dialogSettingKey = string.IsNullOrEmpty(SettingsKeyFormat)
                ? string.Empty
                : optionsManager.ComposeRegistryPathForKey(SettingsKeyFormat);
            return dialogModel = new SearchDialogModel(dialogSettingKey, HelpKey, DefaultDialogName);
        }

        protected virtual void SetDialogResult(bool returnRevision, bool multiSelect, SearchDialogResult dialogResult)
        {
            var selectedComponents = GetSelectedComponents(multiSelect).ToList();

            // A single null entry fails the whole result.
            if (!selectedComponents.Any() || selectedComponents.Any(c => c == null))
            {
                dialogResult.IsSuccess = false;
                return;
            }

            // IsManaged holds only if every component is managed; a mixed selection takes the
            // unmanaged branch with the first component only. With returnRevision, only the first
            // component is returned: two managed picks give one id with revision.
            dialogResult.IsManaged = selectedComponents.All(c => c.IsManaged);
            dialogResult.IsManagedWithRevision = returnRevision;
            if (dialogResult.IsManaged)
            {
                if (returnRevision)
                {
                    dialogResult.ManagedComponentWithRevision = selectedComponents.First().GetManagedIdWithRevision();
                }
                else
                {
                    dialogResult.ManagedComponentsList.AddRange(selectedComponents.Select(c => c.GetManagedId()));
                }
            }
            else
            {
                dialogResult.LibraryComponent = selectedComponents.First().GetUnmanagedId();
            }
        }

        protected virtual void OnClosing()
        {
            // Filter views keyed by this view model's id are disposed on every close, whether or
            // not the dialog was accepted.
            ParameterFiltersModelsFactory.DisposeFiltersView(ViewModel.ComponentSearchViewModelId);
        }

        /// <summary>
        /// Derived presenters subscribe this to the view model's DialogAcceptRequested.
        /// </summary>
        protected void OnDialogAcceptRequested() => DialogModel.Accept();
    }
}
