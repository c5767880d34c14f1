/*
 * Shared string keys for the search manager and a feature name.
 */
namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public class SearchManagersConstants
    {
        public const string OldSearchManagerKey = "VaultSearch";
        public const string RestSearchSupportFeature = "RestSearchSupport";
    }
}
