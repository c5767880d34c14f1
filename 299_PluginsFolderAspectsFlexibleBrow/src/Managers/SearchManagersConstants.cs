/*
 * Holds two shared string constants: a search manager key and a feature name.
 */
namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Managers
{
    public class SearchManagersConstants
    {
        public const string OldSearchManagerKey = "VaultSearch";

        public const string RestSearchSupportFeature = "RestSearchSupport";
    }
}
