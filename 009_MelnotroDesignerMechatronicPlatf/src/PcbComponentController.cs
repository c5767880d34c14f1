/*
 * Animates a change in component placement by blending between a start placement and a finish
 * placement for a progress value t.
 */
using Melnotro.Designer.Mechatronic.Contracts;

using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    public class PcbComponentController : ChangeIndication.IndicationController<PcbComponentPlacementData>
    {
        public PcbComponentController(PcbComponentPlacementData start, PcbComponentPlacementData finish)
            : base(start, finish) { }

        protected override PcbComponentPlacementData Interpolate(double t)
        {
            // Location and rotation blend linearly; for example, X from 100 to 200 at t=0.25 gives
            // 125. Coordinates truncate to int, Z stays 0, and the layer switches to Finish at
            // t=0.5.
            var inverseT = 1 - t;
            BoardPoint location = new BoardPoint(
                (int)(Start.Location.X * inverseT + Finish.Location.X * t),
                (int)(Start.Location.Y * inverseT + Finish.Location.Y * t),
                0);
            double rotation = Start.Rotation * inverseT + Finish.Rotation * t;
            TV6_Layer layer = t < 0.5 ? Start.Layer : Finish.Layer;
            return new PcbComponentPlacementData(location, rotation, layer);
        }
    }
}
