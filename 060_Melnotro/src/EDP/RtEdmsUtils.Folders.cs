using System.Linq;
using Melnotro.Dxp.Classes;

namespace EDP
{
    public static partial class RtEdmsUtils
    {
        /// <summary>
        /// The first active folder of the given folder type, searched depth-first from the vault's
        /// root folders in the order the vault lists them; null when there is none or the vault
        /// cannot list its folders.
        /// </summary>
        public static Rt_EDMS.IULB_Folder GetFolderByTypeGUID(Rt_EDMS.IEDMS_Vault aVault, string aFolderTypeGUID)
        {
            var rootFolders = aVault?.GetFolders(string.Empty, string.Empty, false, new Rt_EDMS.TEDMS_VaultFlags(), null, null);
            if (rootFolders?.GetResult() == null || !rootFolders.GetResult().GetSuccess() || rootFolders.GetFolders() == null)
                return null;

            return rootFolders.GetFolders()
                              .GetEnumerable<Rt_EDMS.IULB_Folder>()
                              .Select(folder => FindActiveFolderByTypeGUID(folder, aFolderTypeGUID))
                              .FirstOrDefault(folder => folder != null);
        }
    }
}
