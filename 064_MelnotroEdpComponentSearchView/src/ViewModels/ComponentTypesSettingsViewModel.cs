using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The component types of the connected server as a tree (with the templates they go with),
    /// and the one chosen when a component's type is changed.
    /// </summary>
    public class ComponentTypesSettingsViewModel : BaseComponentTypesViewModel
    {
        private string typeToSelectGuid;

        public ComponentTypesSettingsViewModel(IAfsConnectionsProvider connectionsProvider,
            IComponentSettingsServerInteractionFactory componentSettingsServerInteractionFactory)
            : base(connectionsProvider, componentSettingsServerInteractionFactory)
        {
        }

        /// <summary>The one selected type; none when several or none are selected.</summary>
        public SettingsCategoryViewModel SingleSelectedCategory => SelectedCategories.Count == 1 ? SelectedCategories[0] : null;

        public static ComponentTypesSettingsViewModel CreateModelForChangeTypeDialog(IAfsConnectionsProvider connectionsProvider,
            IComponentSettingsServerInteractionFactory componentSettingsServerInteractionFactory, string currentComponentTypeGuid)
            => new ComponentTypesSettingsViewModel(connectionsProvider, componentSettingsServerInteractionFactory)
            {
                typeToSelectGuid = currentComponentTypeGuid
            };

        /// <summary>
        /// Reads the server's templates and categories again; the type being changed is selected.
        /// </summary>
        public async Task ReloadTreeDataAsync()
        {
            var provider = await GetProviderAsync().ConfigureAwait(true);
            if (provider == null)
            {
                return;
            }

            TemplatesProvider.InitTemplates(await provider.GetAllAvailableTemplatesInfoAsync().ConfigureAwait(true));
            var categories = await provider.GetAllCategories().ConfigureAwait(true);
            Categories.Clear();
            Categories.AddRange(categories.Select(c => SettingsCategoryCreator.CreateServerSubCategory(c, ValidateName)));

            SelectedCategories.Clear();
            var toSelect = Categories.SelectMany(c => c.GetFlatList()).FirstOrDefault(c => c.Guid == typeToSelectGuid);
            if (toSelect != null)
            {
                SelectedCategories.Add(toSelect);
            }

            OnPropertyChanged(nameof(SingleSelectedCategory));
        }

        /// <summary>A type needs a name that no other type holds.</summary>
        private bool ValidateName(SettingsCategoryViewModel category, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(category.DisplayValue))
            {
                errorMessage = "Component type name cannot be empty";
                return false;
            }

            if (Categories.SelectMany(c => c.GetFlatList()).Any(c => c != category
                    && string.Equals(c.DisplayValue, category.DisplayValue, System.StringComparison.OrdinalIgnoreCase)))
            {
                errorMessage = $"Component type '{category.DisplayValue}' already exists";
                return false;
            }

            return true;
        }
    }
}
