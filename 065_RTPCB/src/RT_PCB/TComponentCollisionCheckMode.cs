/*
 * Defines a byte enum of four component collision check modes, numbered 0 to 3, with range
 * constants.
 */
namespace RT_PCB
{
    public enum TComponentCollisionCheckMode : byte
    {
        /// <summary>
        /// eQuickCheck is 0, so a zeroed field selects it.
        /// </summary>
        eQuickCheck = 0,
        eMultiLayerCheck = 1,
        eFullCheck = 2,
        eComponentBodyCheck = 3
    }

    public static class TComponentCollisionCheckModeConsts
    {
        public const TComponentCollisionCheckMode First = TComponentCollisionCheckMode.eQuickCheck;
        public const TComponentCollisionCheckMode Last = TComponentCollisionCheckMode.eComponentBodyCheck;
    }
}
