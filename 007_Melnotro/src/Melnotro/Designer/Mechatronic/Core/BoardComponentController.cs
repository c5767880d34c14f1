/*
 * Blends a board component's location and rotation linearly for IndicationController, truncating
 * coordinates to int with Z set to 0. The placement value switches from start to finish at t =
 * 0.5.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.ChangeIndication;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class BoardComponentController : IndicationController<BoardComponentPlacementData>
    {
        public BoardComponentController(BoardComponentPlacementData start, BoardComponentPlacementData finish)
            : base(start, finish)
        { }

        protected override BoardComponentPlacementData Interpolate(double t)
        {
            // cos is the start weight 1 − t; for example, t = 0.25 with X going from 0 to 100
            // gives 0·0.75 + 100·0.25 = 25.
            var cos = 1 - t;
            var location = new BoardPoint((int)(Start.Location.X * cos + Finish.Location.X * t), (int)(Start.Location.Y * cos + Finish.Location.Y * t), 0);
            var rotation = Start.Rotation * cos + Finish.Rotation * t;
            var placement = t < 0.5 ? Start.Placement : Finish.Placement;

            return new BoardComponentPlacementData(location, rotation, placement);
        }
    }
}
