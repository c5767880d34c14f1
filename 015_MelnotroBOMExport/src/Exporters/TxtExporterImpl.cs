/*
 * Plain text exporter that gives the shared text exporter a tab as its column separator.
 */
namespace Melnotro.BOM.Export.Exporters
{
    internal sealed class TxtExporterImpl : BaseTextExporterImpl
    {
        public TxtExporterImpl() : base("\t")
        {
        }
    }
}
