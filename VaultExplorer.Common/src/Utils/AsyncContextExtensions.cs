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

        /// <summary>Whether the explorer asked the folder to be read again from the vault (the refresh command).</summary>
        public static bool IsForceRefreshNeeded(this IEDM_AsyncContext context) => IsOn(context, "Nav_ForceRefresh");

        /// <summary>Whether the explorer asked the folder's items to be read again (the folder changed).</summary>
        public static bool IsForceFolderRefreshNeeded(this IEDM_AsyncContext context) => IsOn(context, "Nav_ForceRefreshFolder");

        /// <summary>Copies the context's parameters into the other context (replacing those of the same name).</summary>
        public static void MergeInto(this IEDM_AsyncContext context, IEDM_AsyncContext target)
        {
            for (var i = 0; i < context.GetParameterCount(); i++)
            {
                target.SetParameter(context.GetParameterNameAtIndex(i), context.GetParameterValueAtIndex(i));
            }
        }

        private static bool IsOn(IEDM_AsyncContext context, string name)
        {
            return context.GetParameter(name, string.Empty) == bool.TrueString;
        }
    }
}
