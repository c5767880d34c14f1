/*
 * Maps project records from the server SDK onto the designer's ProjectData, and converts project
 * type strings to and from the ProjectType enum. Each FromDxpProject overload copies the same
 * fields from one of three SDK record shapes. It uses the HRID when the name is empty, converts
 * timestamps to local time and looks up the creator in an optional GUID-to-name dictionary. Only
 * the ProjectExt overload also sets the demo flag, from its parameter list.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class ProjectUtilities
    {
        /// <summary>
        /// The match ignores case, so "pcbproject" and "CMPROJECT" both give Mechatronic. Any other
        /// text gives Unknown. A null argument throws, because Equals is called on it.
        /// </summary>
        public static ProjectType ProjectTypeFromString(string projectType)
        {
            if (projectType.Equals("SYSTEMDESIGN", StringComparison.OrdinalIgnoreCase))
                return ProjectType.NgProject;
            if (projectType.Equals("HarnessDesign", StringComparison.OrdinalIgnoreCase))
                return ProjectType.HarnessProject;
            if (projectType.Equals("PcbProject", StringComparison.OrdinalIgnoreCase) ||
                projectType.Equals("CmProject", StringComparison.OrdinalIgnoreCase))
                return ProjectType.Mechatronic;
            return ProjectType.Unknown;
        }

        /// <summary>
        /// This does not undo ProjectTypeFromString for every value. Mechatronic always becomes
        /// "PcbProject", so a "CmProject" string comes back as "PcbProject". Unknown and any
        /// unlisted enum value give placeholder texts, which ProjectTypeFromString maps to Unknown.
        /// </summary>
        public static string ProjectTypeToString(ProjectType projectType)
        {
            switch (projectType)
            {
                case ProjectType.Mechatronic: return "PcbProject";
                case ProjectType.NgProject: return "SYSTEMDESIGN";
                case ProjectType.HarnessProject: return "HarnessDesign";
                case ProjectType.Unknown: return "<Unknown>";
                default: return "<Future>";
            }
        }

        public static ProjectData FromDxpProject(Project dxpProject, Dictionary<string, string> users = null)
        {
            var prj = new ProjectData();
            // A null or empty NAME falls back to the HRID. For example, NAME "" with HRID "PRJ-12"
            // shows as "PRJ-12".
            prj.Name = string.IsNullOrEmpty(dxpProject.NAME) ? dxpProject.HRID : dxpProject.NAME;
            prj.ID = dxpProject.GUID;
            prj.Description = dxpProject.Description;
            prj.ProjectType = ProjectTypeFromString(dxpProject.ProjectType);
            prj.CreatedAt = dxpProject.CreatedAt.ToLocalTime();
            prj.LastModifiedAt = dxpProject.LastModifiedAt.ToLocalTime();
            // With no users dictionary, or when the creator GUID is not a key in it, CreatedBy
            // stays null instead of throwing.
            prj.CreatedBy = users != null && users.ContainsKey(dxpProject.CreatedByGUID) ? users[dxpProject.CreatedByGUID] : null;
            prj.RepositoryIDFromDefinition = dxpProject.RepositoryGUID;
            prj.HRID = dxpProject.HRID;

            return prj;
        }

        /// <summary>
        /// Same mapping as the Project overload, reading this record type's upper-case field names.
        /// It leaves IsDemoProject unset.
        /// </summary>
        public static ProjectData FromDxpProject(PJS_PROJECT dxpProject, Dictionary<string, string> users = null)
        {
            var prj = new ProjectData();
            prj.Name = string.IsNullOrEmpty(dxpProject.NAME) ? dxpProject.HRID : dxpProject.NAME;
            prj.ID = dxpProject.GUID;
            prj.Description = dxpProject.DESCRIPTION;
            prj.ProjectType = ProjectTypeFromString(dxpProject.PROJECTTYPE);
            prj.CreatedAt = dxpProject.CREATEDAT.ToLocalTime();
            prj.LastModifiedAt = dxpProject.LASTMODIFIEDAT.ToLocalTime();
            prj.CreatedBy = users != null && users.ContainsKey(dxpProject.CREATEDBYGUID) ? users[dxpProject.CREATEDBYGUID] : null;
            prj.RepositoryIDFromDefinition = dxpProject.REPOSITORYGUID;
            prj.HRID = dxpProject.HRID;

            return prj;
        }

        public static ProjectData FromDxpProject(ProjectExt dxpProject, Dictionary<string, string> users = null)
        {
            var prj = new ProjectData();
            prj.Name = string.IsNullOrEmpty(dxpProject.NAME) ? dxpProject.HRID : dxpProject.NAME;
            prj.ID = dxpProject.GUID;
            prj.Description = dxpProject.DESCRIPTION;
            prj.ProjectType = ProjectTypeFromString(dxpProject.PROJECTTYPE);
            prj.CreatedAt = dxpProject.CREATEDAT.ToLocalTime();
            prj.LastModifiedAt = dxpProject.LASTMODIFIEDAT.ToLocalTime();
            prj.CreatedBy = users != null && users.ContainsKey(dxpProject.CREATEDBYGUID) ? users[dxpProject.CREATEDBYGUID] : null;
            // A project counts as a demo when any parameter is named MCADDemoProjectParameter. A
            // null Parameters list gives false through the ?? fallback.
            prj.IsDemoProject = dxpProject.Parameters?.Any(p => p.PARAMETERNAME == "MCADDemoProjectParameter") ?? false;
            prj.RepositoryIDFromDefinition = dxpProject.REPOSITORYGUID;
            prj.HRID = dxpProject.HRID;

            return prj;
        }
    }
}
