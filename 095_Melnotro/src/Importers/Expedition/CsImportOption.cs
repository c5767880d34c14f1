
/*
 * Wraps a log-report option object passed in at construction and exposes it through a read-only
 * property; the private field is only set there.
 */
namespace Melnotro.Importers.Expedition
{
  public static class CsImportOption
  {
    public class TCsImportOption
    {
      private RT_Importer.ILogReportOption fReportOption;

      public TCsImportOption(RT_Importer.ILogReportOption reportOption)
      {
        fReportOption = reportOption;
      }

      public RT_Importer.ILogReportOption ReportOption => fReportOption;
    }
  }
}
