using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.SupplyChain.Views.Helpers
{
    /// <summary>What a part's extra data view opens elsewhere in the host.</summary>
    public static class PartExtraDataHelper
    {
        /// <summary>
        /// Opens the manufacturer part search on the part (its number and manufacturer as the
        /// search text), through the part search panel's SearchPart command.
        /// </summary>
        public static void OpenInMPS(IDxpCommandSender commandSender, string partNumber, string manufacturer)
        {
            commandSender?.SendDxpCommand("PartSearch:SearchPart", $"{partNumber} {manufacturer}".Trim());
        }
    }
}
