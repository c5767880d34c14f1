using Melnotro.BOM.Export.Contracts.JsonCompare;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Melnotro.BOM.Export
{
    /// <summary>
    /// Provides operations to export data from BOM manager using various exporters.
    /// </summary>
    public interface IBomExportManager
    {
        /// <summary>
        /// Enumerates all available exporters.
        /// </summary>
        IEnumerable<IBomExporter> Exporters { get; }

        /// <summary>
        /// Gets exporter by name
        /// </summary>
        IBomExporter GetExporterByName(String exporterName);

        /// <summary>
        /// Exports data from BOM manager using exporter with given name, in file pointed to by configuration.
        /// </summary>
        string[] Export(string exporterName, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null);

        /// <summary>
        /// Exports data from BOM manager using exporter with given name, in file pointed to by configuration.
        /// </summary>
        Task<string[]> ExportAsync(string exporterName, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null);

        /// <summary>
        /// Exports data from BOM manager using exporter with given name, to the given stream and configuration.
        /// </summary>
        void Export(string exporterName, Stream stream, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null);


        /// <summary>
        /// Create an Export Configuration to be filled in.
        /// </summary>
        IBomExportConfiguration CreateExportConfiguration();

        /// <summary>
        /// Create an Export Configuration with output.
        /// </summary>
        IBomExportConfiguration CreateExportConfiguration(string outputFile);

        /// <summary>
        /// Creates an IBomComparisonV2 object from a JSON file
        /// </summary>
        /// <param name="inputFile">JSON file location</param>
        /// <returns>IBomComparisonV2 object</returns>
        IBomComparisonV2 GetBomComparisonResultV2FromJson(string inputFile);
    }
}
