/*
 * Compares primitives for equality by rotation alone. All instances share one static angle
 * converter, which turns each normalized rotation into text for the comparison.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Converters;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
    internal class ObjectRotationComparer : IEqualityComparer<ICMP_Primitive>
    {
        private static AngleConverter angleConverter = new AngleConverter();

        public ObjectRotationComparer()
        {
        }

        public bool Equals(ICMP_Primitive x, ICMP_Primitive y)
        {
            // Each rotation goes through MathHelper.NormalizeAngleRad and is then formatted with
            // no context. Two primitives are equal when both strings match, so the converter's
            // formatting decides how precise the match is.
            return angleConverter.ToString(MathHelper.NormalizeAngleRad(x.GetRotation()), context: null) ==
                   angleConverter.ToString(MathHelper.NormalizeAngleRad(y.GetRotation()), context: null);
        }

        public int GetHashCode(ICMP_Primitive v)
        {
            return v.GetRotation().GetHashCode();
        }
    }
}
