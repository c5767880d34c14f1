/*
 * Decides, for the schematic's own point-like objects, whether a surface section holds the
 * object's point. When it does, the matched location is reported back to the SurfaceObjects base
 * class. Connection junctions, pins, net labels and directive objects are each tested against the
 * section using the base class's ProximityDelta.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.DesignUtils
{
    public class SchSurfaceObjects : SurfaceObjects
    {
        public SchSurfaceObjects(int documentSizeX, int documentSizeY) : base(documentSizeX, documentSizeY)
        {
        }

        /// <summary>
        /// The checks run in a fixed order and the first hit returns true. pointObjectLocation is
        /// written only on a hit; on false it keeps whatever value the caller passed in.
        /// </summary>
        protected override bool DoesSectionContainPointObject(ISection section, object pointObject, Layer2Id pointSubObjectId, ref Point? pointObjectLocation)
        {
            if (pointObject is Connection connection)
            {
                // For a connection, the sub-object id picks the junction. If no junction matches
                // or it lies outside the section, control falls through to the checks below, which
                // a Connection can still match if it is also one of those types.
                var junction = connection.GetJunction(pointSubObjectId);
                if (junction != null && section.Contains(junction.Location, ProximityDelta))
                {
                    pointObjectLocation = junction.Location;
                    return true;
                }
            }

            if (pointObject is PinBase pin)
            {
                if (section.Contains(pin.Location, ProximityDelta))
                {
                    pointObjectLocation = pin.Location;
                    return true;
                }
            }

            if (pointObject is NetLabel netLabel)
            {
                if (section.Contains(netLabel.Location, ProximityDelta))
                {
                    pointObjectLocation = netLabel.Location;
                    return true;
                }
            }

            if (pointObject is DirectiveObject junctionsDirective)
            {
                if (section.Contains(junctionsDirective.Location, ProximityDelta))
                {
                    pointObjectLocation = junctionsDirective.Location;
                    return true;
                }
            }

            return false;
        }
    }
}
