/*
 * Lists the four outcomes of a difference analysis as bytes, from NoAction at 0 through ECO at 3,
 * with First and Last constants as the bounds.
 */
namespace DialogManager.Interfaces
{
  public enum TDifferenceAnalyserResult : byte
  {
    eDifferenceAnalyser_NoAction,
    eDifferenceAnalyser_Explore,
    eDifferenceAnalyser_Report,
    eDifferenceAnalyser_ECO
  }

  public static class TDifferenceAnalyserResultConsts
  {
    public const TDifferenceAnalyserResult First = TDifferenceAnalyserResult.eDifferenceAnalyser_NoAction;
    public const TDifferenceAnalyserResult Last = TDifferenceAnalyserResult.eDifferenceAnalyser_ECO;
  }
}
