/*
 * Two teardrop actions, add 0 and remove 1.
 */
namespace RT_PCB
{
    public enum TTeardropActionEx : byte
    {
        eTeardropAction_Add,
        eTeardropAction_Remove,
        /// <summary>
        /// The short aliases reuse 0 and 1, so they add no values and Last stays remove.
        /// </summary>
        eAdd = eTeardropAction_Add,
        eRemove = eTeardropAction_Remove,
    }

    public static class TTeardropActionExConsts
    {
        public const TTeardropActionEx First = TTeardropActionEx.eTeardropAction_Add;
        public const TTeardropActionEx Last = TTeardropActionEx.eTeardropAction_Remove;
    }
}
