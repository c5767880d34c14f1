/*
 * Describes a board hole: a circular one is sized by its diameter, while rectangular and slot
 * holes are sized by a size point. A hole can be tied to a pad, and to a component through the
 * inherited associated designator. UniqueKey picks the identifier used in text output.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardHole: BoardCutAbstruct
    {
        public object Pad { get; set; }
        public int MultiHoleSketchId { get; set; } // For Internals ids management
        public int Diameter { get; set; }
        public BoardPoint Size { get; set; }
        public HoleType HoleType { get; set; }
        public override string OriginalDesignator { get; set; }
        public override string UniqueID { get; set; }
        public bool IsPlated { get; set; }
        public override BoardObjectType ObjectType => BoardObjectType.Hole;
        public bool NeedUpdate { get; set; }

        /// <summary>
        /// Prefers UniqueID and falls back to OriginalDesignator when the id is null or empty.
        /// </summary>
        public string UniqueKey => string.IsNullOrEmpty(UniqueID) ? OriginalDesignator : UniqueID;

        /// <summary>
        /// AssignFrom runs after the initializer and supplies the designator, location and
        /// rotation.
        /// </summary>
        public override BoardObject Clone()
        {
            var hole = new BoardHole
            {
                MultiHoleSketchId = MultiHoleSketchId,
                Diameter = Diameter,
                Size = Size,
                HoleType = HoleType,
                AssociatedComponentDesignator = AssociatedComponentDesignator,
                IsPlated = IsPlated,
                Pad = Pad,
                UniqueID = UniqueID,
                OriginalDesignator = OriginalDesignator
            };
            hole.AssignFrom(this);
            return hole;
        }

        /// <summary>
        /// A circular hole prints its diameter, and the rectangular and slot types print Size. For
        /// example, Designator "H1" with no UniqueID, OriginalDesignator "MH2", type Circular and
        /// Diameter 300 at (10, 20) gives "H1 MH2 Diameter 300 at (10, 20) with orig designator
        /// MH2". A null designator starts the text empty.
        /// </summary>
        public override string ToString()
        {
            var debugStr = Designator ?? "";
            switch (HoleType)
            {
                case HoleType.Circular:
                    debugStr += $" {UniqueKey} Diameter {Diameter} at ({Location.X}, {Location.Y})";
                    break;
                case HoleType.Rectangular:
                    debugStr += $" {UniqueKey} of Size: ({Size.X}, {Size.Y}) at ({Location.X}, {Location.Y})";
                    break;
                case HoleType.Slot:
                    debugStr += $" {UniqueKey} of Slot Size: ({Size.X}, {Size.Y}) at ({Location.X}, {Location.Y})";
                    break;
                default:
                    debugStr += $" {UniqueKey} unknown at ({Location.X}, {Location.Y})";
                    break;
            }
            if (!string.IsNullOrEmpty(OriginalDesignator))
            {
                debugStr += " with orig designator " + OriginalDesignator;
            }
            if (!string.IsNullOrEmpty(AssociatedComponentDesignator))
            {
                debugStr += " with associated designator " + AssociatedComponentDesignator;
            }
            return debugStr;
        }
    }
}
