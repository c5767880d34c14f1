using Rt_EDMS;
using VaultExplorer.Common.Classes;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The navigation options a folder's context carries (as "True"/"False" texts, unset is off).
    /// </summary>
    public static class AsyncContextExtensions
    {
        public static FolderItemsShowInfo GetShowFolderOptions(this IEDM_AsyncContext context)
        {
            return new FolderItemsShowInfo(
                IsOn(context, "Nav_ShowAllPages"),
                IsOn(context, "Nav_ShowHiddenItems"),
                IsOn(context, "Nav_ShowLatestRevisions"));
        }

        private static bool IsOn(IEDM_AsyncContext context, string name)
        {
            return context.GetParameter(name, string.Empty) == bool.TrueString;
        }
    }
}
