/*
 * Records a search request, whether it added new data and an optional error; only the class itself
 * can change the request and flag.
 */
namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public class SearchActionInfo(VaultSearchRequest searchRequest, bool addedNewData = false, string error = null)
    {
        public VaultSearchRequest SearchRequest { get; private set; } = searchRequest;
        public bool AddedNewData { get; private set; } = addedNewData;
        public string Error { get; } = error;
    }
}
