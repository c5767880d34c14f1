using SDKImporter.Common;
using SDKImporter.KiCad;

namespace KiCadLib.SCH
{
    /// <summary>
    /// Represents an SchLib library document.
    /// Contains a library version and a collection of <see cref="SchSymbol"/>.
    /// All symbols share the same library version.
    /// </summary>
    internal abstract class SchLibDocument : Document
    {
        #region Properties

        /// <summary>
        /// Both properties are shared by every symbol in the document because they are stored once
        /// here.
        /// </summary>
        public string Generator { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Each derived document owns its own list and exposes it through this read-only property,
        /// so callers can change the list's contents but cannot replace the list.
        /// </summary>
        public abstract SchSymbolList Symbols { get; }

        #endregion

        protected SchLibDocument(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions) : base(project, srcFileName, reportOptions)
        {
        }
    }

    /// <summary>
    /// Represents an SchLib v5 library document.
    /// Contains a library version and a collection of <see cref="SchSymbol"/>.
    /// All symbols share the same library version.
    /// </summary>
    internal class SchLibV5Document : SchLibDocument
    {
        #region Properties

        public string Encoding { get; set; }

        public string VersionV5 { get; set; }

        public override SchSymbolList Symbols
        {
            get { return symbols; }
        }

        #endregion

        private readonly SchSymbolList symbols;

        /// <summary>
        /// The v5 document's Version starts out as the value from Utils.KicadV5Date() instead of
        /// being empty.
        /// </summary>
        public SchLibV5Document(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions) : base(project, srcFileName, reportOptions)
        {
            symbols = new SchSymbolList();
            Version = Utils.KicadV5Date();
        }

        /// <summary>
        /// A document with no symbols reports that it cannot be imported, so empty libraries are
        /// skipped.
        /// </summary>
        public override bool CanImport()
        {
            return symbols.Count > 0;
        }
    }

    /// <summary>
    /// Represents an SchLib v6 library document.
    /// Contains a library version and a collection of <see cref="SchSymbol"/>.
    /// All symbols share the same library version.
    /// </summary>
    internal class SchLibV6Document : SchLibDocument
    {
        #region Properties

        public override SchSymbolList Symbols
        {
            get { return symbols; }
        }

        #endregion

        private readonly SchSymbolList symbols;

        /// <summary>
        /// Version is left unset here, unlike in the v5 document.
        /// </summary>
        public SchLibV6Document(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions) : base(project, srcFileName, reportOptions)
        {
            symbols = new SchSymbolList();
        }

        /// <summary>
        /// This follows the same rule as the v5 document: at least one symbol is needed before an
        /// import can go ahead.
        /// </summary>
        public override bool CanImport()
        {
            return symbols.Count > 0;
        }
    }
}
