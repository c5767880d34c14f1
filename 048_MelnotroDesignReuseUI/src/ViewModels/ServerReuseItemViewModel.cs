/*
 * Acts on a reuse item held on a server. Placing uses the snippet's file path with the item's
 * vault and revision GUIDs, while deleting and editing properties go to the provider by item GUID.
 */
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// A reuse item of the server: placed by its vault revision, deleted and edited by its item.
    /// </summary>
    public class ServerReuseItemViewModel : BaseReuseItemViewModel
    {
        public ServerReuseItemViewModel(IReuseItem reuseItem, IReuseItemsProvider dataProvider)
            : base(reuseItem, dataProvider)
        {
        }

        /// <summary>
        /// Null when the reuse item is not a server object; the calls below then pass null GUIDs to
        /// the provider.
        /// </summary>
        private IServerObject ServerObject => ReuseItem as IServerObject;

        protected override bool CanPlace() => CurrentModel != null && DataProvider.CanPlaceSnippet(CurrentModel.Snippet.DataFullFileName);

        protected override void PlaceAsSnippet() => Place(false);

        protected override void PlaceAsBlock() => Place(true);

        private void Place(bool placeAsBlock)
        {
            DataProvider.PlaceSnippet(CurrentModel?.Snippet.DataFullFileName, ServerObject?.VaultGuid, ServerObject?.RevisionGuid, placeAsBlock);
        }

        /// <summary>
        /// The item's name, not a file path, goes with the GUID here.
        /// </summary>
        protected override void Delete() => DataProvider.DeleteReuseItem(ServerObject?.ItemGuid, Name);

        protected override void ShowProperties() => DataProvider.EditItemProperties(ServerObject?.ItemGuid);
    }
}
