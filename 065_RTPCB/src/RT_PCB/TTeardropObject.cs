/*
 * Seven teardrop object kinds, from via at 0 through track cross at 6.
 */
namespace RT_PCB
{
    public enum TTeardropObject : byte
    {
        eTeardropObject_Via,
        eTeardropObject_Pad,
        eTeardropObject_Track,
        eTeardropObject_TJunction,
        RT_Teardrop_ForBranching,
        RT_Teardrop_OnPads,
        eTrackCross,
        /// <summary>
        /// The aliases follow eTrackCross so they do not shift it. ePad is 1, eTJunction 3 and
        /// eViaPad 0, and Last stays at 6.
        /// </summary>
        ePad = eTeardropObject_Pad,
        eTJunction = eTeardropObject_TJunction,
        eViaPad = eTeardropObject_Via,
    }

    public static class TTeardropObjectConsts
    {
        public const TTeardropObject First = TTeardropObject.eTeardropObject_Via;
        public const TTeardropObject Last = TTeardropObject.eTrackCross;
    }
}
