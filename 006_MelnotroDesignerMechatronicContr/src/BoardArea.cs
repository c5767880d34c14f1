/*
 * Models a board region whose flags say which objects it keeps out: vias, tracks, copper, SMD pads
 * or through-hole pads. An area counts as a restriction as soon as any one of those flags is set.
 * Clone copies the area's own settings first, then copies the shared designator, location and
 * rotation through AssignFrom.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardArea : BoardObject
    {
        public BoardComponentPlacement Placement { get; set; }
        public GeometricShape Shape { get; set; }
        public bool RestrictsVia { get; set; }
        public bool RestrictsTrack { get; set; }
        public bool RestrictsCopper { get; set; }
        public bool RestrictsSMDPad { get; set; }
        public bool RestrictsTHPad { get; set; }
        public string Comment { get; set; }
        public string UniqueID { get; set; }
        public override BoardObjectType ObjectType => BoardObjectType.BoardArea;
        public bool IsRestriction => RestrictsCopper || RestrictsSMDPad || RestrictsTHPad || RestrictsTrack || RestrictsVia;
        public bool IsLocked { get; set; }

        public override BoardObject Clone()
        {
            // Shape is cloned so the copy can be edited on its own, and a null Shape throws here;
            // Placement is assigned as is.
            var boardPart = new BoardArea
            {
                Placement = Placement,
                Shape = Shape.Clone(),
                RestrictsCopper = RestrictsCopper,
                RestrictsSMDPad = RestrictsSMDPad,
                RestrictsTHPad = RestrictsTHPad,
                RestrictsTrack = RestrictsTrack,
                RestrictsVia = RestrictsVia,
                Comment = Comment,
                UniqueID = UniqueID,
                IsLocked = IsLocked
            };
            boardPart.AssignFrom(this);
            return boardPart;
        }
    }
}
