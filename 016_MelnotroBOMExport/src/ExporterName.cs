/*
 * Holds the names used to look up exporters, and Extensions maps report modes onto several of
 * them. Being const, the values are copied into the code that uses them.
 */
namespace Melnotro.BOM.Export
{
    /// <summary>
    /// Exporter name constants.
    /// </summary>
    public static class ExporterName
    {
        public const string SimpleBom = "SimpleBOM";
        public const string SimpleCsv = "SimpleCSV";
        public const string SystemBom = "SystemBOM";

        public const string Csv = "CSV";
        public const string Txt = "TXT";
        public const string Excel = "Excel";
        public const string ExcelAutomation = "ExcelAutomation";
        public const string Html = "HTML";
        public const string Xml = "XML";
        public const string Pdf = "PDF";
        public const string Json = "Json";
    }
}
