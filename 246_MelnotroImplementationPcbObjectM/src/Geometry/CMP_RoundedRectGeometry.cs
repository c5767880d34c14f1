/*
 * Adds a corner radius to the rectangle geometry and inherits its center, sizes and bounding box.
 */
using System.Diagnostics.CodeAnalysis;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_RoundedRectGeometry : CMP_RectGeometry, ICMP_RoundedRectGeometry
    {
        public override string GeometryKind => "RoundedRect";

        protected override string GetDescriptionInternal() => base.GetDescriptionInternal() + " Radius:" + MathHelper.ToStringRounded(CornerRadius, 0);


        public double CornerRadius { get; set; }


        public double GetCornerRadius() => CornerRadius;

        /// <summary>
        /// The value is clamped to the range 0 to 1, so 1.5 is stored as 1.0 and -0.2 as 0.0.
        /// Setting the CornerRadius property directly skips this clamp.
        /// </summary>
        public void SetCornerRadius(double argValue)
        {
            CornerRadius = argValue;

            if (CornerRadius < 0.0)
            {
                CornerRadius = 0.0;
            }

            if (CornerRadius > 1.0)
            {
                CornerRadius = 1.0;
            }
        }
    }
}
