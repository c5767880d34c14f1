using Melnotro.DesignReuse.Contracts.Callbacks;

namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    /// <summary>
    /// Loads a provider's reuse items folder by folder (local snippets from disk, or the server's
    /// reuse blocks and snippets), and an item's where-used data, each handed to a callback.
    /// </summary>
    public interface IReuseItemsDataLoader
    {
        void AsyncLoadFoldersStructure(bool showHiddenEntities, ReuseItemsFoldersStructureLoadedCallback callback);

        void CancelRefreshFoldersStructure();

        void AsyncLoadWhereUsedData(string itemGuid, WhereUsedDataLoadedCallback callback);
    }
}
