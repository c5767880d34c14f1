using Melnotro.Edp.Interfaces.WorkspaceManager;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// A net item's id split into its name and differential pair side, as the document's channel
    /// renaming calls it (ReBuildNetItemID puts the side back as "_P" or "_N"): an id ending in
    /// "_P" is the positive net, "_N" the negative one (either case), anything else no pair.
    /// </summary>
    internal static partial class BasicUtils
    {
        public static void ExtractIDAndDiffPairType(string aID, out string aName, out TDiffPairNetType aNetType)
        {
            aName = aID ?? string.Empty;
            aNetType = TDiffPairNetType.eNTUnknown;
            if (aName.Length <= 2)
                return;
            if (aName.EndsWith("_P", System.StringComparison.OrdinalIgnoreCase))
                aNetType = TDiffPairNetType.eNTPositiveNet;
            else if (aName.EndsWith("_N", System.StringComparison.OrdinalIgnoreCase))
                aNetType = TDiffPairNetType.eNTNegativeNet;
            else
                return;
            aName = aName.Substring(0, aName.Length - 2);
        }
    }
}
