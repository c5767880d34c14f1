/*
 * Three byte-sized mouse buttons, left (0), right (1) and middle (2), bounded by First and Last.
 */
namespace RT_PCB
{
    public enum TMouseBtn : byte
    {
        mbtnLeft,
        mbtnRight,
        mbtnMiddle       
    }
    public static class TMouseBtnConsts
    {
        public const TMouseBtn First = TMouseBtn.mbtnLeft;
        public const TMouseBtn Last = TMouseBtn.mbtnMiddle;
    }
}
