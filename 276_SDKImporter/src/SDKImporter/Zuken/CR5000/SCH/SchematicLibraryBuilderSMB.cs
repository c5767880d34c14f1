/*
 * Builds a schematic symbol library from SMB input by delegating to the SMB data object. The
 * constructor stores the root data on the library document; Build fetches it from there and
 * returns that data's own Build result, or false when the stored data is not SMBData.
 */
using System;
using SDKImporter.SMB;
using SDKImporter.Stream;
using SDKImporter.Enumerators;
using SDKImporter.Interfaces;
using SDKImporter.Helpers;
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
    internal class SchematicLibraryBuilderSMB : DocumentBuilder
    {
        /// <summary>
        /// The document must be an SCHLibraryDocument, or the cast yields null and the assignment
        /// throws; Build depends on this stored data.
        /// </summary>
        public SchematicLibraryBuilderSMB(Document document, ZukenFileData rootData)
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
            // Null or non-SMB data fails the pattern match, so false is returned without building;
            // no log section is restored on either path.
            if ((Document as SCHLibraryDocument).FileData is SMBData fileData)
                return fileData.Build();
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
