/*
 * Declares three byte-sized removal modes, with constants giving the lowest and highest declared
 * values.
 */
namespace ReuseBlockDefs{

  public enum TRemoveMode : byte {
    All
   ,BreakUnion
   ,KeepUnion
  }

  public static class TRemoveModeConsts {
    /// <summary>
    /// Bounds run from All (0) to KeepUnion (2), so these must change if modes are added.
    /// </summary>
    public const TRemoveMode First =  TRemoveMode.All;
    public const TRemoveMode Last =  TRemoveMode.KeepUnion;
  }
}
