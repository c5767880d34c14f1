/*
 * Builds display labels for entries from their designator and the comments of their parts, as
 * EntryHelper reports them. An entry with no part comment is shown with "(No Part)". The mated
 * variant handles a missing entry and names connection entries after their own designator.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Element;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;


namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public static class EntryNameDescriptionConverter
    {
        /// <summary>
        /// With more than one part only the designator is shown; otherwise designator "J1" with
        /// comment "Header" gives "J1 (Header)".
        /// </summary>
        public static string ConvertTo(BaseEntry entry)
        {
            if (EntryHelper.GetParts(entry).Count() > 1)
            {
                return entry.Designator;
            }
            string partsComment = EntryHelper.GetPartsComments(entry, false);
            if (!string.IsNullOrEmpty(partsComment))
            {
                return $"{entry.Designator} ({partsComment})";
            }

            return $"{entry.Designator} (No Part)";
        }

        /// <summary>
        /// Null gives "No Mated Entry". Otherwise the label uses the parts designator, which is
        /// replaced by the entry's own designator for connection entries.
        /// </summary>
        public static string ConvertToMated(BaseEntry entry)
        {
            if (entry == null)
            {
                return "No Mated Entry";
            }
            string partsComment = EntryHelper.GetPartsComments(entry, false);
            string partsDesignator = EntryHelper.GetPartsDesignators(entry, false);
            if (string.IsNullOrEmpty(partsComment) &&
                string.IsNullOrEmpty(partsDesignator) && entry is ConnectionEntry)
            {
                // A connection entry with neither a part comment nor a part designator must be
                // owned by a CompoundConnection, or this cast throws. A null owner designator
                // falls back to "Connection".
                CompoundConnection groupOwner = (CompoundConnection) entry.Owner;
                return $"{groupOwner.Designator ?? "Connection"}-{entry.Designator} (No Part)";
            }

            if (entry is ConnectionEntry)
            {
                partsDesignator = entry.Designator;
            }

            // The designator may be null, which prints as an empty string before the comment or
            // "(No Part)".
            if (!string.IsNullOrEmpty(partsComment))
            {
                return $"{partsDesignator ?? string.Empty} ({partsComment})";
            }

            return $"{partsDesignator ?? string.Empty} (No Part)";
        }
    }
}
