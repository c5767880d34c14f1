using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace PDNAnalyzer.Contracts.Helpers
{
    /// <summary>
    /// The texts of the analyzer's report tables (written from 271's callers): numbers in engineering
    /// form, margins in percent, pass/fail, pin lists, the report template.
    /// </summary>
    public static class ReportingHelper
    {
        /// <summary>Number of significant characters after the decimal separator.</summary>
        public const int DefaultSignificantCount = 5;

        /// <summary>"25.00%", "-25.00%": the percent sign straight after the number.</summary>
        private static readonly NumberFormatInfo PercentageFormat = new NumberFormatInfo { PercentNegativePattern = 1, PercentPositivePattern = 1 };

        /// <summary>A margin of about zero means no limit: infinity.</summary>
        public static string PrepareMarginInPercent(double marginPercent)
        {
            return Math.Abs(marginPercent) <= 1e-12 ? "\u221e" : marginPercent.ToString("P2", PercentageFormat);
        }

        /// <summary>The margin as a fraction of the limit; a limit of about zero gives infinity.</summary>
        public static string PrepareMarginInPercent(double maxValue, double actualValue)
        {
            return Math.Abs(maxValue) <= 1e-12 ? "\u221e" : ((maxValue - actualValue) / maxValue).ToString("P2", PercentageFormat);
        }

        public static string IsPassedToString(bool passed) => passed ? "PASS" : "FAIL";

        /// <summary>A value the component type does not have (null) gives an empty cell.</summary>
        public static string TryToGetStringFromDouble(double? value)
        {
            return value.HasValue ? StringHelper.DoubleToEngineerString(value.Value, DefaultSignificantCount) : string.Empty;
        }

        /// <summary>The pins' names, comma separated, in natural order.</summary>
        public static string GetPinsString(IEnumerable<IPinDataModel> pins)
        {
            return pins == null ? string.Empty : string.Join(", ", pins.Select(pin => pin.Name).OrderBy(name => name, StringHelper.Comparator));
        }

        /// <summary>The first item with the smallest value (ties keep the earlier); null when there is none.</summary>
        public static T MinimumOrDefault<T>(IEnumerable<T> source, Func<T, double> getValueToCompare) where T : class
        {
            T minObject = null;
            var minValue = 0d;
            foreach (var item in source)
            {
                var value = getValueToCompare(item);
                if (minObject == null || value < minValue)
                {
                    minValue = value;
                    minObject = item;
                }
            }
            return minObject;
        }

        public static string CurrentToString(double current) => StringHelper.DoubleToEngineerString(current, DefaultSignificantCount) + "A";

        /// <summary>A density in A/m^2 shown in the display unit, with the unit.</summary>
        public static string CurrentDensityToString(double currentDensity, CurrentDensityUnit unit)
        {
            switch (unit)
            {
                case CurrentDensityUnit.APerMM2:
                    return StringHelper.DoubleToEngineerString(currentDensity * 1e-6, DefaultSignificantCount) + "A/mm^2";
                case CurrentDensityUnit.APerMil2:
                    return StringHelper.DoubleToEngineerString(currentDensity * 6.4516e-10, DefaultSignificantCount) + "A/mil^2";
                default:
                    return StringHelper.DoubleToEngineerString(currentDensity, DefaultSignificantCount) + "A/m^2";
            }
        }

        /// <summary>The version of the analyzer that calls, or "Unknown".</summary>
        public static string GetPDNAnalyzerVersion()
        {
            return Assembly.GetCallingAssembly().GetName().Version?.ToString() ?? "Unknown";
        }

        /// <summary>The report template's folder, beside the analyzer.</summary>
        public static string GetReportTemplateFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) ?? string.Empty, "ReportTemplate");
        }

        /// <summary>
        /// Unpacks the template archive into the folder and renames its top folder to reportName (a
        /// number added while that name is taken; reportName then holds the name used). Returns the
        /// path of the report's HTML file, or null when the archive holds none.
        /// </summary>
        public static string ExtractTemplateArchive(string folder, ref string reportName, byte[] reportArchive)
        {
            string html = null;
            string templateFolder = null;
            using (var memory = new MemoryStream(reportArchive))
            using (var archive = new ZipArchive(memory, ZipArchiveMode.Read))
            {
                foreach (var entry in archive.Entries)
                {
                    var entryPath = folder + "/" + entry.FullName;
                    if (Path.GetExtension(entryPath) == ".html")
                        html = entryPath;
                    if (string.IsNullOrEmpty(templateFolder))
                        templateFolder = entry.FullName.Substring(0, entry.FullName.IndexOf('/'));
                    if (File.Exists(entryPath))
                        File.Delete(entryPath);
                    if (Directory.Exists(entryPath))
                        Directory.Delete(entryPath, true);
                }
                archive.ExtractToDirectory(folder);
            }
            if (html == null || !Directory.Exists(folder + "/" + templateFolder))
                return null;
            var name = reportName;
            var i = 0;
            while (Directory.Exists(folder + "/" + reportName))
                reportName = $"{name}_({i++})";
            Directory.Move(folder + "/" + templateFolder, folder + "/" + reportName);
            return html.Replace(folder + "/" + templateFolder, folder + "/" + reportName);
        }
    }
}
