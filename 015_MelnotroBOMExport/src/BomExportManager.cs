/*
 * Keeps a registry of BOM exporters keyed by name, filled once in the constructor, and routes each
 * export request to the exporter registered under the given name. Every export entry point first
 * brings the BOM manager up to date. It then resolves the exporter and hands it the manager,
 * configuration and progress callback. The manager also creates fresh export configurations and
 * forwards the reading of JSON comparison results to the JSON exporter.
 */
using Melnotro.BOM.Export.Exporters;
using Melnotro.BOM.Export.Excel;
using Melnotro.BOM.Export.Excel.Automation;
using Melnotro.BOM.Export.Excel.Spire;
using Melnotro.BOM.Export.JsonCompare;
using Melnotro.BOM.Export.PDF;
using Melnotro.BOM.Export.SimpleBOM;
using Melnotro.BOM.Export.SystemBOM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Melnotro.BOM;
using Melnotro.BOM.Export.Contracts;
using Melnotro.BOM.Export.Contracts.JsonCompare;

namespace Melnotro.BOM.Export
{
    public sealed class BomExportManager : IBomExportManager
    {

        /// <summary>
        /// Lookups ignore case, so "csv", "CSV" and "Csv" all reach the same exporter; registering
        /// a name that differs only in case replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, IBomExporter> exporters = new(StringComparer.OrdinalIgnoreCase);

        public BomExportManager()
        {
            RegisterExporters();
        }

        public IEnumerable<IBomExporter> Exporters => exporters.Values;

        /// <summary>
        /// Returns null for an unknown name, unlike GetExporter below, which throws.
        /// </summary>
        public IBomExporter GetExporterByName(string exporterName)
        {
            exporters.TryGetValue(exporterName, out var exporter);
            return exporter;
        }

        public string[] Export(string exporterName, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress)
        {
            // The update runs before the exporter lookup, so an unknown name still triggers the
            // update and only then raises BomException.
            manager.UpdateIfRequired();

            return GetExporter(exporterName).Export(manager, configuration, progress);
        }

        public async Task<string[]> ExportAsync(string exporterName, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress)
        {
            manager.UpdateIfRequired();

            // ConfigureAwait(false) lets the continuation resume without the caller's
            // synchronization context.
            return await GetExporter(exporterName).ExportAsync(manager, configuration, progress).ConfigureAwait(false);
        }

        public void Export(string exporterName, Stream stream, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null)
        {
            manager.UpdateIfRequired();

            GetExporter(exporterName).Export(stream, manager, configuration, progress);
        }

        public IBomExportConfiguration CreateExportConfiguration()
        {
            return new BomExportConfiguration();
        }

        public IBomExportConfiguration CreateExportConfiguration(string outputFile)
        {
            return new BomExportConfiguration { OutputFile = outputFile };
        }

        /// <summary>
        /// Order matters only for duplicate names, where the later registration wins; here all
        /// names differ, though SimpleCSV and CSV share the .csv extension.
        /// </summary>
        private void RegisterExporters()
        {
            RegisterExporter<SimpleBomExporterImpl>("SimpleBOM", "SimpleBOM (BOM File)", ".bom", () => new SimpleBomExporterImpl(),
                isSystem: true);

            RegisterExporter<SimpleCsvExporterImpl>("SimpleCSV", "SimpleBOM (CSV File)", ".csv", () => new SimpleCsvExporterImpl(),
                isSystem: true);

            RegisterExporter<SystemBomExporterImpl>("SystemBOM", "SystemBOM", ".xml", () => new SystemBomExporterImpl(),
                isSystem: true);

            RegisterExporter<CsvExporterImpl>("CSV", "CSV (Comma Delimited)", ".csv", () => new CsvExporterImpl());

            RegisterExporter<TxtExporterImpl>("TXT", "Tab Delimited Text", ".txt", () => new TxtExporterImpl());

            RegisterExporter(new ExcelExporter("ExcelAutomation", "MS-Excel", () => new ExcelAutomationExporterImpl()));

            RegisterExporter(new ExcelExporter("Excel", "Generic XLS", () => new ExcelSpireExporterImpl()));

            RegisterExporter<PdfExporterImpl>("PDF", "Portable Document Format", ".pdf", () => new PdfExporterImpl());

            // HTML lists two extensions, and the default GetOutputFileExtension picks the first,
            // .html.
            RegisterExporter<HtmlExporterImpl>("HTML", "Web Page", new []{".html", ".htm"}, () => new HtmlExporterImpl());

            RegisterExporter(new XmlExporter("XML", "XML Spreadsheet"));

            RegisterExporter<JsonExporterImpl>("Json", "Json BOM compare request for ARK", ".json", () => new JsonExporterImpl());
        }

        private void RegisterExporter<TImplementation>(string name, string description, string outputFileExtension, Func<TImplementation> implementationFactory, bool isSystem = false)
            where TImplementation : BomExporterImpl
        {
            RegisterExporter(name, description, new[] { outputFileExtension }, implementationFactory, isSystem);
        }

        private void RegisterExporter<TImplementation>(string name, string description, IEnumerable<string> outputFileExtensions, Func<TImplementation> implementationFactory, bool isSystem = false)
            where TImplementation : BomExporterImpl
        {
            RegisterExporter(new BomExporter<TImplementation>(name, description, outputFileExtensions, isSystem, implementationFactory));
        }

        /// <summary>
        /// Uses indexer assignment rather than Add, so a repeated name overwrites the entry instead
        /// of throwing.
        /// </summary>
        private void RegisterExporter(IBomExporter exporter)
        {
            exporters[exporter.Name] = exporter;
        }

        /// <summary>
        /// Used by every export path; a missing name becomes a BomException such as "Exporter 'Foo'
        /// not found.", and a null name makes the dictionary throw ArgumentNullException.
        /// </summary>
        private IBomExporter GetExporter(string exporterName)
        {
            if (!exporters.TryGetValue(exporterName, out var exporter))
            {
                throw new BomException("Exporter '" + exporterName + "' not found.");
            }

            return exporter;
        }
        /// <summary>
        /// Reads a comparison result straight from a file through a static JsonExporterImpl helper,
        /// without touching the registry or updating any BOM manager.
        /// </summary>
        public IBomComparisonV2 GetBomComparisonResultV2FromJson(string inputFile)
        {
            return JsonExporterImpl.GetComparisonResultV2(inputFile);
        }
    }
}
