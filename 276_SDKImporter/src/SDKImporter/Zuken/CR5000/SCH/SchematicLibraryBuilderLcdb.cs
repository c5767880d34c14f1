/*
 * Builds a schematic symbol library from LCDB input by handing the work to the input data itself.
 * The constructor stores the root data on the library document, and Build reads it back from
 * there. Build succeeds only when that stored data is LcdbData and its own Build returns true;
 * only then is the document's root log section restored.
 */
using System;
using SDKImporter.Enumerators;
using SDKImporter.LCDB;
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
    internal class SchematicLibraryBuilderLcdb : DocumentBuilder
    {
        /// <summary>
        /// The document must be an SCHLibraryDocument, or the cast yields null and the assignment
        /// throws. Storing rootData on the document is what lets Build find it later.
        /// </summary>
        public SchematicLibraryBuilderLcdb(Document document, ZukenFileData rootData)
            : base(document, rootData)
        {
            (document as SCHLibraryDocument).FileData = rootData;
        }

        #region Overriden base properties
        /// <summary>
        /// Plain auto-property; nothing in this class reads or writes it.
        /// </summary>
        protected override int LastProcessedNodeTag { get; set; }
        #endregion

        #region Public methods
        /// <inheritdoc/>
        public override bool Build()
        {
            // Build
            if ((Document as SCHLibraryDocument).FileData is LcdbData fileData && fileData.Build())
            {
                // Reached only after a successful data build; on failure, false is returned and
                // the log section is left as the build left it.
                Document.RestoreRootLogSection();
                return true;
            }
            else
                return false;
        }
        #endregion

        #region Protected methods
        /// <inheritdoc/>
        protected override int MaxNodeTag()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
