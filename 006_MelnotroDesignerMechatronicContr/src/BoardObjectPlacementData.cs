/*
 * Two placement records, each holding a location and a rotation. The component record is fixed at
 * construction and also carries a placement value; the object record is mutable and can copy
 * itself.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardComponentPlacementData
    {
        public BoardComponentPlacementData(BoardPoint location, double rotation, BoardComponentPlacement placement)
        {
            Location = location;
            Rotation = rotation;
            Placement = placement;
        }

        public BoardPoint Location { get; }
        public double Rotation { get; }
        public BoardComponentPlacement Placement { get; }
    }

    public class BoardObjectPlacementData
    {
        public BoardPoint Location { get; set; }
        public double Rotation { get; set; }

        /// <summary>
        /// Copies both values into a new instance, so later setter calls on the copy leave this one
        /// unchanged.
        /// </summary>
        public BoardObjectPlacementData Clone() => new BoardObjectPlacementData { Location = Location, Rotation = Rotation };
    }
}
