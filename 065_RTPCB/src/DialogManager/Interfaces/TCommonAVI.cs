/*
 * Lists the animation modes a status dialog takes, from aviNone at 0 to aviDeleteFile at 8, with
 * First and Last constants as the bounds.
 */
namespace DialogManager.Interfaces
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
    aviDeleteFile
  }

  public static class TCommonAVIConsts
  {
    public const TCommonAVI First = TCommonAVI.aviNone;
    public const TCommonAVI Last = TCommonAVI.aviDeleteFile;
  }
}
