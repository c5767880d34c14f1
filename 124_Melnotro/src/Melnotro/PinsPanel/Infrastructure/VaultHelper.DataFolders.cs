using Melnotro.Dxp.Classes;
using Rt_EDMS;
using System.Linq;

namespace Melnotro.PinsPanel.Infrastructure
{
    internal static partial class VaultHelper
    {
        /// <summary>
        /// The revision's published data folder, asked of the vault without a callback (so the
        /// answer is there on return); null when the vault gives none.
        /// </summary>
        private static IULB_DataFolder GetDataFolderForItemRevision(IEDMS_Vault vault, string revisionGuid)
        {
            var result = vault.GetDataFilesForItemRevision(revisionGuid, new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.ULB_FT_PUBLICATION), new TEDMS_VaultFlags(), null, null);
            return result?.GetDataFolders()?.GetEnumerable<IULB_DataFolder>().FirstOrDefault();
        }
    }
}
