namespace Rt_Comments.Interfaces
{
  /// <summary>
  /// A comment thread's status, as ICommentThread.GetStatus gives it (an open thread is 1, as the
  /// ActiveBOM server's comment grid reads it; the painter dims resolved ones).
  /// </summary>
  public enum TCommentThreadStatus : int
  {
    tcsUnknown = 0,
    tcsOpen = 1,
    tcsResolved = 2
  }
}
