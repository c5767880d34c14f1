/*
 * Kinds of report image clearing; DisposeNetwork is 0, so it is the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums
{
  public enum ReportImageClearType
  {
    DisposeNetwork,
    SaveToReport,
    Probe,
    UserDefined,
  }
}
