/*
 * Event arguments that identify a project by GUID. DocumentEventArgs adds a document path for
 * document-level events.
 */
using System;

namespace Melnotro.Dxp.Edms.InUseManager.Interfaces
{
    public class ProjectEventArgs : EventArgs
    {
        public ProjectEventArgs(string projectGuid)
        {
            ProjectGuid = projectGuid;
        }

        public string ProjectGuid { get; }
    }

    public class DocumentEventArgs : ProjectEventArgs
    {
        public DocumentEventArgs(string projectGuid, string documentRelativePath) : base(projectGuid)
        {
            DocumentRelativePath = documentRelativePath;
        }

        /// <summary>
        /// This path is relative to the project, so it is read together with ProjectGuid.
        /// </summary>
        public string DocumentRelativePath { get; }
    }
}
