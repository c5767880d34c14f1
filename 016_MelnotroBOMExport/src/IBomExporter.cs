using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Melnotro.BOM.Export
{
    /// <summary>
    /// Main interface of exporters.
    /// </summary>
    public interface IBomExporter
    {
        /// <summary>
        /// Name of this exporter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Description of this exporter.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// File extensions that this exporter produces.
        /// </summary>
        IEnumerable<string> OutputFileExtensions { get; }

        /// <summary>
        /// Marks an exporter as a system exporter.
        /// </summary>
        bool IsSystem { get; }

        /// <summary>
        /// Determines whether this exporter supports templated export operation.
        /// </summary>
        bool SupportsTemplate { get; }

        /// <summary>
        /// Resolves actual output file names using configuration-supplied information.
        /// </summary>
        IEnumerable<string> GetOutputFileNames(IBomExportConfiguration configuration);

        /// <summary>
        /// Resolves actual output file extension using configuration-supplied information.
        /// </summary>
        string GetOutputFileExtension(IBomExportConfiguration configuration);

        /// <summary>
        /// Exports data from IBomManager to files specified in configuration and optionally using data in template file.
        /// Shows progress by calling into progress callback interface.
        /// Returns list of temporary files on disk that need to be overlaid over output file.
        /// </summary>
        string[] Export(IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null);

        /// <summary>
        /// Asynchronously exports data from IBomManager to files specified in configuration and optionally using data in template file.
        /// Shows progress by calling into progress callback interface.
        /// Returns list of temporary files (or serialized BOM data) on disk that need to be overlaid over output file.
        /// </summary>
        Task<string[]> ExportAsync(IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null);

        /// <summary>
        /// Exports data from IBomManager to the specified stream for files specified in configuration and optionally using data in template file.
        /// </summary>
        void Export(Stream stream, IBomManager manager, IBomExportConfiguration configuration, IProgressCallback progress = null);

        /// <summary>
        /// Returns a boolean true if this exporter is available, and a corresponding string to explain unavailability if not.
        /// </summary>
        bool IsAvailable(out string unavailabilityReason);
    }
}
