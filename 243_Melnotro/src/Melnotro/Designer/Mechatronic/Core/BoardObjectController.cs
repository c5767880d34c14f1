/*
 * Animates a board object between two placement records, blending location and rotation linearly
 * with progress t; GetPlacement in the base class handles both ends.
 */
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class BoardObjectController : IndicationController<BoardObjectPlacementData>
    {
        public BoardObjectController(BoardObjectPlacementData start, BoardObjectPlacementData finish)
            : base(start, finish)
        {
        }

        /// <summary>
        /// Interpolate between source and target placements
        /// </summary>
        protected override BoardObjectPlacementData Interpolate(double t)
        {
            var negativeT = 1 - t;

            // Only Location and Rotation are set; X and Y truncate to int and Z is 0, so an X
            // going from 5 to 6 stays 5 for every t below 1.
            var result = new BoardObjectPlacementData
                             {
                                 Location = new BoardPoint(
                                                (int)(Start.Location.X * negativeT + Finish.Location.X * t),
                                                (int)(Start.Location.Y * negativeT + Finish.Location.Y * t), 0),
                                 Rotation = Start.Rotation * negativeT + Finish.Rotation * t
                             };

            return result;
        }
    }
}
