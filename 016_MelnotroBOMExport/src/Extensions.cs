/*
 * Maps a report mode to an exporter name, and builds an exporter's display label and file mask
 * from its extensions.
 */
using System.Linq;
using System.Collections.Generic;

namespace Melnotro.BOM.Export
{
    public static class Extensions
    {
        /// <summary>
        /// Only these seven modes have a mapping.
        /// </summary>
        private static readonly Dictionary<BomReportMode, string> ReportModeToExporterName = new Dictionary<BomReportMode, string>()
        {
            { BomReportMode.CSV, ExporterName.Csv },
            { BomReportMode.TabText, ExporterName.Txt },
            { BomReportMode.Excel, ExporterName.Excel },
            { BomReportMode.HTML, ExporterName.Html },
            { BomReportMode.XML, ExporterName.Xml },
            { BomReportMode.ExcelAutomation, ExporterName.ExcelAutomation },
            { BomReportMode.PDF, ExporterName.Pdf }
        };

        public static string ToExporterName(this BomReportMode reportMode)
        {
            if (!ReportModeToExporterName.TryGetValue(reportMode, out string name))
            {
                // Any mode missing from the table raises BomException instead of returning null.
                throw new BomException($"Unknown report mode: {reportMode}.");
            }
            return name;
        }

        public static string DisplayName(this IBomExporter exporter)
        {
            // With Description "Generic XLS" and the extensions ".xls" and ".xlsx", the result is
            // "Generic XLS (*.xls, *.xlsx)".
            return exporter.Description + " (" + string.Join(", ", exporter.OutputFileExtensions.Select((ext) => "*" + ext)) + ")";
        }

        public static string FileMask(this IBomExporter exporter)
        {
            // The same extensions are joined with semicolons, for example "*.xls;*.xlsx".
            return string.Join(";", exporter.OutputFileExtensions.Select((ext) => "*" + ext));
        }
    }
}
