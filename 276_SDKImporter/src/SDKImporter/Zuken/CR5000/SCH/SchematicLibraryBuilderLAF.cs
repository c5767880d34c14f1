using System;
using SDKImporter.Enumerators;
using SDKImporter.LAF;
using SDKImporter.Interfaces;
using CRLib;
using CRLib.SCH;
using CRLib.SCH.Elements;


namespace SDKImporter.Zuken.CR5000.SCH
{
    /// <summary>
    /// Implementation of <see cref="DocumentBuilder"/> base class for <see cref="Enumerators.DocumentKind.LtSymbol"/>.
    /// </summary>
    /// <param name="document">Output document.</param>
    /// <param name="rootData">Root of input data (starting point).</param>
    internal class SchematicLibraryBuilderLAF : DocumentBuilder
    {
        /// <summary>
        /// Stores the root data on the output document, because Build reads it back from there
        /// rather than from the base class. The document is assumed to be an SCHLibraryDocument.
        /// </summary>
        public SchematicLibraryBuilderLAF(Document document, ZukenFileData rootData)
            : base(document, rootData)
        {
            (document as SCHLibraryDocument).FileData = rootData;
        }

        #region Overriden base properties
        protected override int LastProcessedNodeTag { get; set; }
        #endregion

        #region Public methods
        /// <inheritdoc/>
        public override bool Build()
        {
            // Synchronize the auxiliary view according to the primary view of symbol
            ((Document as SCHLibraryDocument).FileData as LAFData).SyncViews();

            // Always reports success, since this format needs no build step beyond synchronizing
            // views.
            return true;
        }
        #endregion

        #region Protected methods
        /// <inheritdoc/>
        protected override int MaxNodeTag()
        {
            // Throws if called, so callers must not rely on node tag numbering for this builder.
            throw new NotImplementedException();
        }
        #endregion
    }
}
