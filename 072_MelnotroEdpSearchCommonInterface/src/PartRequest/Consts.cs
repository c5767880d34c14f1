/*
 * Maps a part request mode to the name of its workflow tree.
 */
namespace Melnotro.Edp.Search.Common.Interfaces.PartRequest;

public class Consts
{
    public static string PartRequestWorkflowRcsTreeName(PartRequestMode mode)
    {
        switch (mode)
        {
            case PartRequestMode.PartSearch:
                return "MNEDesignDataSubmitRequest";
            case PartRequestMode.ComponentSearch:
                return "MNEDesignDataSubmitRequestVaultExplorer";
            // Any mode other than PartSearch or ComponentSearch throws
            // ArgumentOutOfRangeException.
            default:
                throw new ArgumentOutOfRangeException(nameof(mode));
        }
    }
}
