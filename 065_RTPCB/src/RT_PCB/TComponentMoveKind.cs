/*
 * Defines a three-value byte enum, numbered 0 to 2, of component move kinds, with range constants.
 */
namespace RT_PCB
{
    public enum TComponentMoveKind : byte
    {
        /// <summary>
        /// Value 0 takes no action, so a zeroed field does nothing.
        /// </summary>
        eNoComponentMoveNoAction = 0,
        eJumpToComponent = 1,
        eMoveComponentToCursor = 2
    }

    public static class TComponentMoveKindConsts
    {
        public const TComponentMoveKind First = TComponentMoveKind.eNoComponentMoveNoAction;
        public const TComponentMoveKind Last = TComponentMoveKind.eMoveComponentToCursor;
    }
}
