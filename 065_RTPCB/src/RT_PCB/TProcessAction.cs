/*
 * Three actions: none 0, clip 1 and move 2. A zeroed value means no action.
 */
namespace RT_PCB
{
    public enum TProcessAction : byte
    {
        paNone,
        paClip,
        paMove,
    }

    public static class TProcessActionConsts
    {
        public const TProcessAction First = TProcessAction.paNone;
        public const TProcessAction Last = TProcessAction.paMove;
    }
}
