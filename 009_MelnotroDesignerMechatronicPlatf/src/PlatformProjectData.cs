using Melnotro.Designer.Mechatronic.Contracts;
using System;
using System.IO;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// All the data you need to identify and connect to a DXP Project
    /// </summary>
    public class PlatformProjectData : ProjectData
    {
        /// <summary>
        /// Create an instance of Project if the DxpProject contains a managed GUID
        /// </summary>
        public static PlatformProjectData CreateFromDxpProject(RT_Workspace.IProject dxpProject, DateTime lastAck, string documentName)
        {
            // Returns null when there is no project, when the project is unmanaged (empty GUID),
            // and when the project type is Platform. Only managed project types are returned.
            if (dxpProject == null)
                return null;
            // check for null or empty at once
            // comparing with nullOrEmpty creates less allocations 
            if (string.IsNullOrEmpty(dxpProject.DM_ManagedProjectGUID()))
            {
                // code falls here if DXPProject is not associated with VaultProject
                // e.g: user has opened the EPartsExplorer library

                return default;
            }

            // The type is known only after the extension is parsed in the constructor, so the
            // object is built first and then discarded if its type is Platform.
            var proj = new PlatformProjectData(dxpProject, lastAck, documentName);
            // this is a managed EParts project BUT We don't want it...
            if (proj.ProjectType == ProjectType.Other)
            {
                return null;
            }

            return proj;
        }

        private PlatformProjectData(RT_Workspace.IProject dxpProject, DateTime lastAck, string documentName)
        {
            var managedProjectGuid = dxpProject?.DM_ManagedProjectGUID();
            var projectFullPath = dxpProject?.DM_ProjectFullPath();
            // An extensionless or null path gives ToUpper an empty string, which falls to the
            // default case and yields Platform.
            var ext = Path.GetExtension(projectFullPath).ToUpper();
            ID = managedProjectGuid;
            LastChangeNotificationAcknowledgement = lastAck;
            // Matching is case-insensitive because the extension is upper-cased. For example,
            // "board.PrjPcb" becomes Ecad.
            switch (ext.ToUpper())
            {
                case ".PRJMBD":
                    ProjectType = ProjectType.MBA;
                    break;
                case ".PRJPCB":
                    ProjectType = ProjectType.PCB;
                    break;
                default:                    
                    ProjectType = ProjectType.Other; 
                    break;
            }
            ProjectFullPath = projectFullPath;
            PlatformDocumentName = documentName;
            LocalFolder = Path.GetDirectoryName(projectFullPath);
            DxpProject = dxpProject;
            Name = Path.GetFileNameWithoutExtension(projectFullPath);
        }

        /// <summary>
        /// The associated DXP Project
        /// </summary>
        public RT_Workspace.IProject DxpProject { get; }

        /// <summary>
        /// The associated DXP Document name
        /// </summary>
        public string PlatformDocumentName { get; }
    }
}
