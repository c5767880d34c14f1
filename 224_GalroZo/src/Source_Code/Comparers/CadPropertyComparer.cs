/*
 * Treats two CADProperty objects as equal when their Name strings match ordinally and
 * case-sensitively, so sets and Distinct keep one property per name.
 */
using System.Collections.Generic;
using SelsaRix.Serializer.Model;

namespace GalroZo.Source_Code.Comparers
{
    class CadPropertyComparer : IEqualityComparer<CADProperty>
    {
        public bool Equals(CADProperty x, CADProperty y)
        {
            if (ReferenceEquals(x, y)) return true;

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }

            return string.Equals(x.Name, y.Name);                
        }

        public int GetHashCode(CADProperty obj)
        {
            // Null names hash to 0, which matches Equals, where two null names compare equal.
            return obj.Name?.GetHashCode() ?? 0;
        }
    }
}
