/*
 * Shape kinds 0 to 10 plus mask at 11, with short-name aliases that add no values.
 */
namespace RT_PCB
{
    public enum TShape : byte
    {
        eNoShape,
        eRounded,
        eRectangular,
        eOctagonal,
        eCircleShape,
        eArcShape,
        eTerminator,
        eRoundRectShape,
        eRotatedRectShape,
        eRoundedRectangular,
        eCustomShape,
        /// <summary>
        /// Aliases reuse existing values. RoundedRectangle is 9, the same as eRoundedRectangular,
        /// not eRoundRectShape at 7.
        /// </summary>
        CustomShape = eCustomShape,
        Octagonal = eOctagonal,
        Rectangular = eRectangular,
        Round = eRounded,
        RoundedRectangle = eRoundedRectangular,
        /// <summary>
        /// Set explicitly because an implicit value would follow the alias above it, giving 10 and
        /// clashing with eCustomShape.
        /// </summary>
        eMask = eCustomShape + 1,
    }

    /// <summary>
    /// First and Last bracket 0 to 11 and must move with new members.
    /// </summary>
    public static class TShapeConsts
    {
        public const TShape First = TShape.eNoShape;
        public const TShape Last = TShape.eMask;
    }
}
