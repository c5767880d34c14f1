/*
 * Lists the three byte-sized matching options, valued 0 to 2, with the First and Last constants
 * bounding that range for loops.
 */
namespace DialogManager.Interfaces
{
  public enum TAutomaticMatchOption : byte
  {
    amoUseDesignators,
    amoUseComments,
    amoUseFootprints
  }

  public static class TAutomaticMatchOptionConsts
  {
    public const TAutomaticMatchOption First = TAutomaticMatchOption.amoUseDesignators;
    public const TAutomaticMatchOption Last = TAutomaticMatchOption.amoUseFootprints;
  }
}
