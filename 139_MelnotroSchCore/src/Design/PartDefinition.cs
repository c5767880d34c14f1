/*
 * Works out where a pin of this part definition lands when the part is placed with a given
 * location, rotation and mirroring.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public class PartDefinition : Part
{
    public PartDefinition(Layer2Id id, ISchDataComponent schData, List<Pin> list) : 
        base(id, schData, list)
    {
    }

    /// <summary>
    /// Rotates the pin's stored offset about the origin, adds the placement location, then mirrors
    /// horizontally about location.X. Example: pin (10, 5), eRotate90, location (100, 200),
    /// mirrored. Rotation gives (-5, 10), translation gives (95, 210), and mirroring gives x = 100
    /// - (95 - 100) = 105, so the result is (105, 210).
    /// </summary>
    public Point GetLocation(PinBase pin, Point location, TRotationBy90 orientation, bool isMirrored)
    {
        int x = pin.Location.X;
        int y = pin.Location.Y;

        switch (orientation)
        {
            case TRotationBy90.eRotate90:
                (x, y) = (-y, x);
                break;
            case TRotationBy90.eRotate270:
                (x, y) = (y, -x);
                break;
            case TRotationBy90.eRotate180:
                (x, y) = (-x, -y);
                break;
            case TRotationBy90.eRotate0:
                // No need for a calculation
                break;
        }

        x += location.X;
        y += location.Y;

        if (isMirrored)
        {
            x = location.X - (x - location.X);
        }

        return new Point(x, y);
    }
}
