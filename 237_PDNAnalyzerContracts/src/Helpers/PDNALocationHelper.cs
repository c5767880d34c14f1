using System.IO;
using System.Reflection;

namespace PDNAnalyzer.Contracts.Helpers
{
    /// <summary>
    /// Where the analyzer's own files lie (written from the full report's call, beside the report
    /// template of <see cref="ReportingHelper.GetReportTemplateFilePath"/>).
    /// </summary>
    public static class PDNALocationHelper
    {
        /// <summary>The folder of the simulation setup data beside the calling assembly.</summary>
        public static string GetSetupDataFolder()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) ?? string.Empty, "SetupData");
        }
    }
}
