/*
 * Holds the settings that one BOM export run reads: output and template paths, parameters, page
 * options, text encoding and two markup/page flags. The copy constructor, CopyFrom and CopyTo all
 * route through Assign.
 */
using System.Text;

using Melnotro.BOM;
using Melnotro.BOM.Export.Contracts;

using JetBrains.Annotations;

namespace Melnotro.BOM.Export
{
    internal sealed class BomExportConfiguration : IBomExportConfiguration, ICopyable<IBomExportConfiguration>
    {
        public IParameterList Parameters { get; } = new ParameterList();
        public IBomPageOptions PageOptions { get; private set; } = new PageOptions();
        private static readonly Encoding DefaultEncoding = EncodingUtils.Default;

        public BomExportConfiguration()
        { }

        public BomExportConfiguration(IBomExportConfiguration other)
        {
            Assign(other);
        }
        public string OutputFile { get; set; }
        public string TemplateFilePath { get; set; }
        public bool ApplyPageOptionsForTemplatedOutput { get; set; }
        /// <summary>
        /// Starts at DefaultEncoding, and the setter below keeps it non-null: assigning null stores
        /// DefaultEncoding instead.
        /// </summary>
        private Encoding encoding = DefaultEncoding;

        [NotNull]
        public Encoding Encoding
        {
            get => encoding;
            set => encoding = value ?? DefaultEncoding;
        }

        public bool FullMarkupForNotTemplatedOutput { get; set; }

        public void Assign(IBomExportConfiguration other)
        {
            OutputFile = other.OutputFile;
            TemplateFilePath = other.TemplateFilePath;
            Parameters.SetParameters(other.Parameters, true);
            // Parameters go through the existing list's SetParameters, whereas PageOptions takes
            // whatever object the source exposes.
            PageOptions = other.PageOptions;
            ApplyPageOptionsForTemplatedOutput = other.ApplyPageOptionsForTemplatedOutput;
            Encoding = other.Encoding;
            FullMarkupForNotTemplatedOutput = other.FullMarkupForNotTemplatedOutput;
        }

        public void CopyFrom(IBomExportConfiguration source) => Assign(source);
        /// <summary>
        /// Reverses direction: the destination's Assign runs with this instance as the source.
        /// </summary>
        public void CopyTo(IBomExportConfiguration destination) => destination.AsCopyable().Assign(this);
    }
}
