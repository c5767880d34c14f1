/*
 * Defines a three-value byte enum, numbered 0 to 2, of component placement types, with range
 * constants.
 */
namespace RT_PCB
{
    public enum TComponentPlacementType : byte
    {
        /// <summary>
        /// None is 0, so a zeroed field holds no placement.
        /// </summary>
        eComponentPlacement_None = 0,
        eComponentPlacement_BodyUp = 1,
        eComponentPlacement_BodyDown = 2
    }

    public static class TComponentPlacementTypeConsts
    {
        public const TComponentPlacementType First = TComponentPlacementType.eComponentPlacement_None;
        public const TComponentPlacementType Last = TComponentPlacementType.eComponentPlacement_BodyDown;
    }
}
