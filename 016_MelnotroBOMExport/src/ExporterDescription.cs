/*
 * Holds a compile-time constant description string for an exporter.
 */
namespace Melnotro.BOM.Export
{
    public static class ExporterDescription
    {
        public const string Excel = "Generic XLS";
    }
}
