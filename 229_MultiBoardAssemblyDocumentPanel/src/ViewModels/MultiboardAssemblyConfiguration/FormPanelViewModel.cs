using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    /// <summary>
    /// A form of option groups (the pages of the configuration panel): its groups reload, report
    /// their changes and apply together. Its groups are composed once the form is.
    /// </summary>
    public class FormPanelViewModel : ItemsCollectionViewModel<MultiboardViewModelBase>, IPartImportsSatisfiedNotification
    {
        public FormPanelViewModel(IEnumerable<MultiboardViewModelBase> viewModels)
        {
            SetViewModels(viewModels);
        }

        private bool isSearchVisible;

        /// <summary>Whether the form shows its search box.</summary>
        public bool IsSearchVisible
        {
            get => isSearchVisible;
            set => Set(ref isSearchVisible, value);
        }

        public void OnImportsSatisfied()
        {
            foreach (var viewModel in Collection)
            {
                ComponentCompositionService.SatisfyImportsOnce(viewModel);
            }
        }
    }
}
