/*
 * Animates a board component between two placement records: location and rotation blend linearly
 * with progress t, while the placement value switches from Start to Finish at t 0.5.
 */
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class BoardComponentController : IndicationController<BoardComponentPlacementData>
    {
        public BoardComponentController(BoardComponentPlacementData start, BoardComponentPlacementData finish)
            : base(start, finish)
        {
        }

        protected override BoardComponentPlacementData Interpolate(double t)
        {
            var negativeT = 1 - t;

            // Coordinates truncate toward zero and Z is 0: X from 0 to 10 at t 0.35 gives 3.5,
            // stored as 3.
            var loaction = new BoardPoint(
                (int)(Start.Location.X * negativeT + Finish.Location.X * t),
                (int)(Start.Location.Y * negativeT + Finish.Location.Y * t), 0);
            var rotation = Start.Rotation * negativeT + Finish.Rotation * t;
            var placement = t < 0.5 ? Start.Placement : Finish.Placement;

            return new BoardComponentPlacementData(loaction, rotation, placement);
        }
    }
}
