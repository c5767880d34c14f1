/*
 * Fills Categories with one server sub-category per folder from the connections provider. The
 * constructor starts InitAsync and returns without waiting, so Categories fills later. Fetching
 * folders and building the view models both run on the thread pool. The collection is then changed
 * through the application dispatcher.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    public class ImportFromFoldersViewModel : BaseComponentTypesViewModel
    {
        public ImportFromFoldersViewModel(IAfsConnectionsProvider connectionsProvider,
            IComponentSettingsServerInteractionFactory componentSettingsServerInteractionFactory)
            : base(connectionsProvider, componentSettingsServerInteractionFactory)
        {
            InitAsync();
        }

        private async void InitAsync()
        {
            var allworkspaces = await LoadFolders();                        // Carga todas las carpetas disponibles

            var folders = await Task.Run(() =>
                allworkspaces.Select(c => SettingsCategoryCreator.CreateServerSubCategory(c, ValidateCategoryTypeName)).ToList()     // Crea instancias de SettingsCategoryViewModel para cada carpeta
            );

            // Clear followed by AddRange replaces whatever categories were present before loading
            // finished.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                Categories.Clear();                                         // Limpia la colección Categories
                Categories.AddRange(folders);                               // Añade los ViewModels creados
            });
        }

        private async Task<CategoryTagInfo[]> LoadFolders() 
        {
            // Without a provider the result is empty, so Categories is simply cleared.
            var provider = GetProvider();

            if (provider != null)
            {
                return await Task.Run(() => provider.GetAllFolders());
            }
            return new CategoryTagInfo[0];
        }

        /// <summary>
        /// Validator handed to CreateServerSubCategory; it accepts every name and reports an empty
        /// message.
        /// </summary>
        private bool ValidateCategoryTypeName(SettingsCategoryViewModel componentTypeValue, out string errorMessage)
        {
            errorMessage = string.Empty;

            return true;
        }
    }
}
