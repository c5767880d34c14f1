/*
 * Orders differences for the manager's sorted list. It compares the detail text with an
 * alphanumeric comparison first, then the number of related objects, then the ordinal text of each
 * pair of related objects in turn.
 */
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Differences
{
    partial class DifferenceManager
    {
        private class DifferenceObjectsComparer : Comparer<Difference>
        {
            public DifferenceObjectsComparer()
            {
            }

            public override int Compare(Difference difference1, Difference difference2)
            {
                // A null on either side counts as equal to anything, so nulls are never moved
                // ahead of or behind other entries.
                if (difference1 == null || difference2 == null)
                {
                    return 0;
                }

                int result = DXP.Utils.AlphaNumericComparator.Compare(difference1.GetState_DifferenceDetails(), difference2.GetState_DifferenceDetails());

                if (result == 0)
                    result = difference1.RelatedObjects.Count.CompareTo(difference2.RelatedObjects.Count);

                if (result == 0)
                {
                    // The counts already match at this point, so indexing the second list with the
                    // first list's count stays in range.
                    var count = difference1.RelatedObjects.Count;
                    for (int index = 0; index < count; index++)
                    {
                        result = string.CompareOrdinal(difference1.RelatedObjects[index].DM_LongDescriptorString(), difference2.RelatedObjects[index].DM_LongDescriptorString());
                        if (result != 0)
                            return result;
                    }
                }

                return result;
            }
        }
    }
}
