/*
 * Acts on a local snippet through its data file path: placing, deleting and checking placement all
 * go to the provider by that path. The properties dialog is opened through the older UI service.
 */
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// A snippet of the local snippet folders: placed, deleted and edited by its file.
    /// </summary>
    public class LocalReuseItemViewModel : BaseReuseItemViewModel
    {
        private readonly IDesignReuseUIServiceOld uiService;

        public LocalReuseItemViewModel(IReuseItem reuseItem, IReuseItemsProvider dataProvider, IDesignReuseUIServiceOld uiService)
            : base(reuseItem, dataProvider)
        {
            this.uiService = uiService;
        }

        /// <summary>
        /// Null when no model is loaded; CanPlace checks the model first, so this null never
        /// reaches CanPlaceSnippet there.
        /// </summary>
        private string DataFullFileName => CurrentModel?.Snippet.DataFullFileName;

        protected override bool CanPlace() => CurrentModel != null && DataProvider.CanPlaceSnippet(DataFullFileName);

        /// <summary>
        /// Local snippets have no vault or revision GUIDs, so empty strings go in their place; the
        /// last argument is true only for block placement.
        /// </summary>
        protected override void PlaceAsSnippet() => DataProvider.PlaceSnippet(DataFullFileName, string.Empty, string.Empty, false);

        protected override void PlaceAsBlock() => DataProvider.PlaceSnippet(DataFullFileName, string.Empty, string.Empty, true);

        protected override void Delete()
        {
            if (CurrentModel != null)
            {
                // There is no item GUID for a local snippet, so null is passed along with the file
                // path.
                DataProvider.DeleteReuseItem(null, DataFullFileName);
            }
        }

        protected override void ShowProperties()
        {
            if (CurrentModel != null)
            {
                uiService.ShowSnippetPropertiesDialog(CurrentModel.Snippet.Name, CurrentModel.Snippet.Description, DataFullFileName, CurrentModel.Kind, DataProvider);
            }
        }
    }
}
