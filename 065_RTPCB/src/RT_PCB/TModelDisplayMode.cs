/*
 * Five byte-sized model display modes, from solid (0) to not assigned (4). Hide is 3, and Last is
 * the not-assigned value.
 */
namespace RT_PCB
{
    public enum TModelDisplayMode : byte
    {
        dmSolid,
        dmTransparent,
        dmWireframe,
        dmHide,
        dmNotAssigned
    }
    public static class TModelDisplayModeConsts
    {
        public const TModelDisplayMode First = TModelDisplayMode.dmSolid;
        public const TModelDisplayMode Last = TModelDisplayMode.dmNotAssigned;
    }
}
