/*
 * Supplies the shared state for a component-type settings view: a tree of category view models, a
 * selection list, and a search box that filters the tree. Typing in the search box calls back into
 * this class, which walks the whole category tree and sets each node's visibility. Derived classes
 * get a settings server interaction for the current server through a blocking or an async lookup.
 * Both lookups return null when no current server is available.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    public class BaseComponentTypesViewModel: NotifyPropertyChangedBase
    {
        protected IComponentSettingsServerInteractionFactory ComponentSettingsServerInteractionFactory { get; }
        protected IAfsConnectionsProvider ConnectionsProvider { get; }

        public ObservableCollectionEx<SettingsCategoryViewModel> Categories { get; }
        public ObservableCollectionEx<SettingsCategoryViewModel> SelectedCategories { get; }

        public SearchTextViewModel SearchText { get; }

        public BaseComponentTypesViewModel(IAfsConnectionsProvider connectionsProvider, IComponentSettingsServerInteractionFactory componentSettingsServerInteractionFactory)
        {
            Categories = new ObservableCollectionEx<SettingsCategoryViewModel>();
            SelectedCategories = new ObservableCollectionEx<SettingsCategoryViewModel>();

            ComponentSettingsServerInteractionFactory = componentSettingsServerInteractionFactory;
            ConnectionsProvider = connectionsProvider;

            SearchText = new SearchTextViewModel(ApplySearchText);
        }

        protected IComponentSettingsServerInteraction? GetProvider()
        {
            var serviceInfo = ConnectionsProvider.GetCurrentServer();
            if(serviceInfo == null)
                return null;

            return ComponentSettingsServerInteractionFactory.GetSettingsServerInteraction(serviceInfo);
        }

        protected async Task<IComponentSettingsServerInteraction?> GetProviderAsync()
        {
            // The server lookup runs on a pool thread, and ConfigureAwait(true) resumes on the
            // captured context, so the factory call runs back on the caller's thread.
            var serviceInfo = await Task.Run(() => ConnectionsProvider.GetCurrentServer()).ConfigureAwait(true);
            if(serviceInfo == null)
                return null;

            return ComponentSettingsServerInteractionFactory.GetSettingsServerInteraction(serviceInfo);
        }

        private void ApplySearchText(string searchText)
        {
            // The text is upper-cased once here, so every IsMatch call in the tree gets the same
            // form; null text passes through as null.
            ApplySearchText(Categories, searchText?.ToUpper()!);
        }

        /// <summary>
        /// Walks the tree depth first; a null SubCategories ends that branch.
        /// </summary>
        private void ApplySearchText(IEnumerable<SettingsCategoryViewModel> viewModels, string searchText)
        {
            if(viewModels == null)
                return;

            foreach (var settingsCategoryViewModel in viewModels)
            {
                // Each node's visibility comes from its own IsMatch result only, separate from the
                // results of its parent and children.
                settingsCategoryViewModel.IsVisible = settingsCategoryViewModel.IsMatch(searchText);
                ApplySearchText(settingsCategoryViewModel.SubCategories, searchText);
            }
        }
    }
}
