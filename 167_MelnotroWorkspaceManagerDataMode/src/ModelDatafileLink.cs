/*
 * Holds the entity name, location and file kind of a model datafile. The location also serves as
 * the library identifier.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel {
    internal class ModelDatafileLink {

        #region Properties
        public string EntityName { get; set; } //read  write
        public string Location { get; set; } //read  write
        public string FileKind { get; set; } //read  write
        #endregion Properties

        #region Initialization
        public ModelDatafileLink(string anEntityName, string aLocation, string aFileKind) {
            EntityName = anEntityName;
            Location = aLocation;
            FileKind = aFileKind;
        }
        #endregion Initialization

        public string LibraryIdentifier { get => Location; }
        /// <summary>
        /// The identifier kind is worked out from Location on every read and is not cached.
        /// </summary>
        public RT_Library.TLibIdentifierKind LibIdentifierKind => EDP.RtLibraryUtils.GetLibIdentifierKindFromIdentifier(this.Location);
    }
}
