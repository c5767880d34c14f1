/*
 * Event data carrying a project GUID, set once in the constructor as a public read-only field.
 */
using System;

namespace Melnotro.CollaborationPanel.Common
{
    public class ProjectChangedArgs : EventArgs
    {
        public readonly string ProjectGuid;

        public ProjectChangedArgs(string projectGuid)
        {
            ProjectGuid = projectGuid;
        }
    }
}
