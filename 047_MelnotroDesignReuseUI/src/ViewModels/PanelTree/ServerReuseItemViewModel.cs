using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.UI.ViewModels.PanelTree;

/// <summary>
/// A reuse item of a server provider: a snippet placed from its vault revision, a reuse block
/// placed as a block (or sheet symbol), deleted by its item.
/// </summary>
public class ServerReuseItemViewModel : ReuseItemBaseViewModel
{
    public ServerReuseItemViewModel(IReuseItemsProviderViewModel dataProviderViewModel, FolderViewModel? parent, IReuseItem source)
        : base(dataProviderViewModel, parent, source)
    {
    }

    private IServerObject? ServerObject => ItemModel as IServerObject;

    public override string ItemGuid => ServerObject?.ItemGuid ?? string.Empty;

    protected override void PlaceSnippet(bool placeAsBlock)
    {
        if (objectToPlace == null)
            return;

        var snippet = objectToPlace as IServerObject;
        dataProvider.PlaceSnippet(objectToPlace.DataFullFileName, snippet?.VaultGuid, snippet?.RevisionGuid, placeAsBlock);
    }

    protected override void PlaceReuseBlock(bool placeAsBlock)
    {
        var selected = objectToPlace as IServerObject;
        dataProvider.PlaceReuseBlock(ItemGuid, ServerObject?.RevisionGuid, placeAsBlock, selected?.ItemGuid, selected?.RevisionGuid);
    }

    public override void Delete() => dataProvider.DeleteReuseItem(ItemGuid, Name);
}
