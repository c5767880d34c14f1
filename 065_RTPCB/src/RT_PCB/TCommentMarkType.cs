/*
 * Defines a byte enum of five comment mark styles, numbered 0 to 4, with First and Last constants.
 */
namespace RT_PCB
{
    public enum TCommentMarkType : byte
    {
        cmtDisk = 0,
        cmtTranslucentDisk = 1,
        cmtHalo = 2,
        cmtSpeechBubbleSolid = 3,
        cmtSpeechBubbleOutline = 4
    }

    public static class TCommentMarkTypeConsts
    {
        public const TCommentMarkType First = TCommentMarkType.cmtDisk;
        public const TCommentMarkType Last = TCommentMarkType.cmtSpeechBubbleOutline;
    }
}
