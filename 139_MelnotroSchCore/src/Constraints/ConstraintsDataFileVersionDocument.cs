/*
 * Presents a ConstraintsData's file version as IFileVersionDocumentData, so the constraint
 * manager's data can be handled like other versioned documents. It keeps no version state of its
 * own. MinorVersion and FileVersionInfo read and write straight through to the wrapped data's
 * FileVersion, so a change made here is a change to that data.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintsDataFileVersionDocument : IFileVersionDocumentData
    {
        /// <summary>
        /// Computed once and returned by both DocumentId and FilePath, so the two are always equal.
        /// </summary>
        private static readonly string ConstraintManagerObjectId = Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(RT_Workspace.TWorkspaceObjectId.eIdDocumentConstraintManager);

        private readonly ConstraintsData constraintsData;

        public ConstraintsDataFileVersionDocument(ConstraintsData constraintsData)
        {
            this.constraintsData = constraintsData;
        }

        public FileVersionDocumentType FileVersionDocumentType => FileVersionDocumentType.ConstraintManager;

        public string DocumentId => ConstraintManagerObjectId;

        public string FilePath => ConstraintManagerObjectId;

        public bool IsNewDocument => false;

        public int MinorVersion
        {
            get
            {
                return constraintsData.FileVersion.MinorVersion;
            }
            set
            {
                constraintsData.FileVersion.MinorVersion = value;
            }
        }

        public string FileVersionInfo
        {
            get
            {
                return constraintsData.FileVersion.FileVersionInfo;
            }
            set
            {
                constraintsData.FileVersion.FileVersionInfo = value;
            }
        }
    }
}
