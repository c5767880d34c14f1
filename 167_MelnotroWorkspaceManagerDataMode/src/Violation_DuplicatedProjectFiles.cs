/*
 * A project-level violation raised when the project folder holds more than one project file with
 * the same extension. The extension is read from the project's full path.
 */
using System.IO;
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DuplicatedProjectFiles : ProjectViolation
    {
        public Violation_DuplicatedProjectFiles(Connective aProject) : base(aProject, TErrorKind.eDuplicateProjectFiles)
        {
        }

        public override string GetState_ErrorDetails()
        {
            var ext = Path.GetExtension(((Project)fProject).ProjectFullPath());
            string lDetailString = $"Duplicate {ext} files found in this project, which can cause design files to display incorrectly in a web browser. " +
                                   $"To fix this, please remove any extra {ext} files from your project folder.";
            return lDetailString;
        }

        /// <summary>
        /// The project file name is returned instead of a document name, so AddMessageFromViolation
        /// shows it as the message's file.
        /// </summary>
        public override string GetState_OwnerDocumentName()
        {
            return ((Project)fProject).ProjectFileName();
        }
    }
}
