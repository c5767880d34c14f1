/*
 * Blends a board object's location and rotation linearly between the start and finish placements
 * for IndicationController, setting Z to 0.
 */
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class BoardObjectController : IndicationController<BoardObjectPlacementData>
    {
        public BoardObjectController(BoardObjectPlacementData start, BoardObjectPlacementData finish)
            : base(start, finish)
        { }

        protected override BoardObjectPlacementData Interpolate(double t)
        {
            var cos = 1 - t;
            // The (int) casts truncate toward zero, so a blended X of 12.9 becomes 12 and −12.9
            // becomes −12.
            var location = new BoardPoint((int)(Start.Location.X * cos + Finish.Location.X * t), (int)(Start.Location.Y * cos + Finish.Location.Y * t), 0);
            var rotation = Start.Rotation * cos + Finish.Rotation * t;

            return new BoardObjectPlacementData() { Location = location, Rotation = rotation };
        }
    }
}
