/*
 * Builds the label for a mated entry as its parts designator followed by its parts comment in
 * parentheses. Null gives "No Mated Entry". A missing designator falls back to the owner
 * designator joined to the entry designator, and a missing comment falls back to "No Part".
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public class HarnessPartConverter
    {
        public static string ConvertToMated(BaseEntry matedEntry)
        {
            if (matedEntry == null)
            {
                return "No Mated Entry";
            }

            string partsDesignator = EntryHelper.GetPartsDesignators(matedEntry, false);
            string partsComment = EntryHelper.GetPartsComments(matedEntry, false);

            if (string.IsNullOrEmpty(partsDesignator))
            {
                // No separator is inserted, so owner "W1" and entry "3" with no part comment give
                // "W13 (No Part)".
                partsDesignator = EntryHelper.GetOwnerDesignator(matedEntry) +
                    matedEntry.Designator;
            }

            if (string.IsNullOrEmpty(partsComment))
            {
                partsComment = "No Part";
            }

            return partsDesignator + " (" + partsComment + ")";
        }
    }
}
