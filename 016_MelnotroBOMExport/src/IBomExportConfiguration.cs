using System.Text;

namespace Melnotro.BOM.Export
{
    /// <summary>
    /// Represents configuration of an export operation.
    /// Incorporates output file destination, export-specific options,
    /// and reference to a template instance.
    /// </summary>
    public interface IBomExportConfiguration
    {
        /// <summary>
        /// Gets and sets export output file path.
        /// </summary>
        string OutputFile { get; set; }

        /// <summary>
        /// Gets and sets path to the file to use as a template
        /// </summary>
        string TemplateFilePath { get; set; }

        /// <summary>
        /// Gets parameters that should be exported.
        /// </summary>
        IParameterList Parameters { get; }

        /// <summary>
        /// Gets and sets encoding used to save the output
        /// </summary>
        Encoding Encoding { get; set; }

        /// <summary>
        /// Page parameters.
        /// </summary>
        IBomPageOptions PageOptions { get; }

        /// <summary>
        /// True to use PageOptions for templated output as well. Default is false.
        /// </summary>
        bool ApplyPageOptionsForTemplatedOutput { get; set; }

        /// <summary>
        /// Full markup for not templated output
        /// </summary>
        bool FullMarkupForNotTemplatedOutput { get; set; }
    }
}
