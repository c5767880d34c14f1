/*
 * Labels an entry as its owner designator joined directly to its own designator. When the entry
 * has a mated entry, the mated label comes first, followed by a slash. For example, mated "P1"+"2"
 * and entry "J1"+"2" give "P12/J12".
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public static class NetGroupEntryDescriptionConverter
    {
        public static string ConvertTo(BaseEntry entry)
        {
            BaseEntry mated = entry.MatedEntry;
            if (mated != null)
            {
                return $"{EntryHelper.GetOwnerDesignator(mated)}{mated.Designator}/{EntryHelper.GetOwnerDesignator(entry)}{entry.Designator}";
            }

            return $"{EntryHelper.GetOwnerDesignator(entry)}{entry.Designator}";
        }
    }
}
