/*
 * Writes and reads a vault revision suffix in downloaded model part names, joined to the base name
 * by an underscore.
 */
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    public static class Board3dBodyModelDataUtils
    {
        public const char VaultRevisionDelimiter = '_';
        
        /// <summary>
        /// Parses the text after the last '_' in ModelPartName, so "Part_A_12" yields 12 and a name
        /// with no '_' is parsed whole. A null model, a missing part name or a non-numeric suffix
        /// gives false and 0.
        /// </summary>
        public static bool TryGetVaultRevisionNumberForDownloadedModel(Board3dBodyModelData modelData, out int vaultRevisionNumber)
        {
            var vaultRevisionNumberStr = modelData?.ModelPartName?.Split(VaultRevisionDelimiter).LastOrDefault();
            if (!string.IsNullOrEmpty(vaultRevisionNumberStr) && int.TryParse(vaultRevisionNumberStr, out vaultRevisionNumber))
            {
                return true;
            }

            vaultRevisionNumber = 0;
            return false;
        }

        public static string GenerateModelPartNameForDownloadedModel(string basicName, string revisionId)
        {
            return $"{basicName}{VaultRevisionDelimiter}{revisionId}";
        }
    }
}
