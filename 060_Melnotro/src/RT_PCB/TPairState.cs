/*
 * A byte enum of single, top and bottom pair states, with First and Last bounds.
 */
namespace RT_PCB
{
    using RT_Basic;

    public enum TPairState : byte
    {
        psSingle = 0, psTop, psBottom
    }

    public static class TPairStateConsts
    {
        public const TPairState First = TPairState.psSingle, Last = TPairState.psBottom;
    }
}
