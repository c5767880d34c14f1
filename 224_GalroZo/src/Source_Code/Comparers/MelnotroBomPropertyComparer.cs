/*
 * Compares BoM item Property objects by their name field alone, ordinally and case-sensitively, so
 * collections keep one entry per property name.
 */
using static SelsaRix.GarmeTia.Models.BoMStructure.CommonBoMStructure.BoMDocument.Item;
using System.Collections.Generic;

namespace GalroZo.Source_Code.Comparers
{
    class MelnotroBomPropertyComparer : IEqualityComparer<Property>
    {
        public bool Equals(Property x, Property y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }

            // Static string.Equals treats two null names as equal, and GetHashCode gives both 0 so
            // the two methods stay consistent.
            return string.Equals(x.name, y.name);
        }

        public int GetHashCode(Property obj)
        {
            return obj.name?.GetHashCode() ?? 0;
        }
    }
}
