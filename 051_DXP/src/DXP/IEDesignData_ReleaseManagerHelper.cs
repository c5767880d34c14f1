/*
 * Forwards a browse call for released items to the given release manager, passing every argument
 * in the same order.
 */
using RT_CommonInterfaces;
using Rt_EDesignData;
using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on the design data server's release manager given as an argument.
    /// </summary>
    public static class IEDesignData_ReleaseManagerHelper
    {
        /// <summary>
        /// vaultGUID is passed by reference, so any value the release manager writes back reaches
        /// the caller; the returned flag comes back unchanged.
        /// </summary>
        public static bool BrowseMultipleReleasedItems(IEDesignData_ReleaseManager releaseManager, ref string vaultGUID, IStrings initialSelectedItemGUIDs,
            IStrings outSelectedItemGUIDs, string caption, TBrowseItemsOptionSet options, string contentTypeGUIDs, string displayedVersionFilter, string initialFolderGUID) =>
            releaseManager.BrowseMultipleReleasedItems(ref vaultGUID, initialSelectedItemGUIDs, outSelectedItemGUIDs, caption, options, contentTypeGUIDs,
                displayedVersionFilter, initialFolderGUID);
    }
}
