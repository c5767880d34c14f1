/*
 * Nine byte values, from aviNone (0) to aviDeleteFile (8). First and Last bound them, so appending
 * a member means updating Last.
 */
namespace rt_basic
{
    public enum TCommonAVI : byte
    {
        aviNone,
        aviFindFolder,
        aviFindFile,
        aviFindComputer,
        aviCopyFiles,
        aviCopyFile,
        aviRecycleFile,
        aviEmptyRecycle,
        aviDeleteFile,
    }
    public static class TCommonAVIConsts
    {
        public const TCommonAVI First = TCommonAVI.aviNone;
        public const TCommonAVI Last = TCommonAVI.aviDeleteFile;
    }
}
