/*
 * Converts project records from the server's several project shapes into ProjectData and maps
 * project-type strings to and from the ProjectType enum. Each converter copies the name, ID,
 * description and timestamps, and parses the type through ProjectTypeFromString. Each one also
 * resolves the creator's display name through an optional map from user ID to name. The converters
 * share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;

namespace Melnotro.Designer.Mechatronic.Core
{
	public class ProjectUtilities
	{
		/// <summary>
		/// Matching ignores case, so "systemdesign" gives Schematic, and "PcbProject" or
		/// "cmproject" gives Cm. Any other string gives Unknown. The argument must not be null,
		/// because Equals is called on it as an instance method.
		/// </summary>
		public static ProjectType ProjectTypeFromString(string projectType)
		{
			if (projectType.Equals("SYSTEMDESIGN", StringComparison.OrdinalIgnoreCase))
			{
				return ProjectType.Schematic;
			}

			if (projectType.Equals("PCBPROJECT", StringComparison.OrdinalIgnoreCase) ||
				projectType.Equals("CmProject", StringComparison.OrdinalIgnoreCase))
			{
				return ProjectType.Cm;
			}

			return ProjectType.Unknown;
		}

		/// <summary>
		/// These strings parse back with ProjectTypeFromString. "PcbProject" matches "PCBPROJECT"
		/// when case is ignored, so Cm and Schematic survive a round trip. "&lt;Unknown&gt;" and
		/// "&lt;Future&gt;" both parse back to Unknown.
		/// </summary>
		public static string ProjectTypeToString(ProjectType projectType)
		{
			switch (projectType)
			{
				case ProjectType.Cm:
					return "PcbProject";

				case ProjectType.Schematic:
					return "SYSTEMDESIGN";

				case ProjectType.Unknown:
					return "<Unknown>";

				default:
					return "<Future>";
			}
		}

		/// <summary>
		/// Name falls back to HRID when NAME is null or empty. Both timestamps are converted to
		/// local time. CreatedBy is the users entry for the creator GUID, and it stays null when no
		/// map is passed or the GUID is absent from it.
		/// </summary>
		public static ProjectData FromDxpProject(Project dxpProject, Dictionary<string, string> users = null)
		{
			var project = new ProjectData();

			project.Name = string.IsNullOrEmpty(dxpProject.NAME) ? dxpProject.HRID : dxpProject.NAME;
			project.ID = dxpProject.GUID;
			project.Description = dxpProject.Description;
			project.ProjectType = ProjectTypeFromString(dxpProject.ProjectType);
			project.CreatedAt = dxpProject.CreatedAt.ToLocalTime();
			project.LastModifiedAt = dxpProject.LastModifiedAt.ToLocalTime();
			project.CreatedBy = users != null && users.ContainsKey(dxpProject.CreatedByGUID) ? users[dxpProject.CreatedByGUID] : null;
			
			return project;
		}

		/// <summary>
		/// Same mapping and fallbacks as the Project overload, read from this type's upper-case
		/// fields.
		/// </summary>
		public static ProjectData FromDxpProject(PJS_PROJECT dxpProject, Dictionary<string, string> users = null)
		{
			var project = new ProjectData();

			project.Name = string.IsNullOrEmpty(dxpProject.NAME) ? dxpProject.HRID : dxpProject.NAME;
			project.ID = dxpProject.GUID;
			project.Description = dxpProject.DESCRIPTION;
			project.ProjectType = ProjectTypeFromString(dxpProject.PROJECTTYPE);
			project.CreatedAt = dxpProject.CREATEDAT.ToLocalTime();
			project.LastModifiedAt = dxpProject.LASTMODIFIEDAT.ToLocalTime();
			project.CreatedBy = users != null && users.ContainsKey(dxpProject.CREATEDBYGUID) ? users[dxpProject.CREATEDBYGUID] : null;
			
			return project;
		}

		/// <summary>
		/// Same mapping and fallbacks again, for the ProjectExt shape.
		/// </summary>
		public static ProjectData FromDxpProject(ProjectExt dxpProject, Dictionary<string, string> users = null)
		{
			var project = new ProjectData();

			project.Name = string.IsNullOrEmpty(dxpProject.NAME) ? dxpProject.HRID : dxpProject.NAME;
			project.ID = dxpProject.GUID;
			project.Description = dxpProject.DESCRIPTION;
			project.ProjectType = ProjectTypeFromString(dxpProject.PROJECTTYPE);
			project.CreatedAt = dxpProject.CREATEDAT.ToLocalTime();
			project.LastModifiedAt = dxpProject.LASTMODIFIEDAT.ToLocalTime();
			project.CreatedBy = users != null && users.ContainsKey(dxpProject.CREATEDBYGUID) ? users[dxpProject.CREATEDBYGUID] : null;

			return project;
		}

		/// <summary>
		/// Unlike the project converters, there is no HRID fallback for the name. The ID comes from
		/// OriginalId. OriginalTimestamp fills both CreatedAt and LastModifiedAt. IsSharedWithMe is
		/// taken from the caller and defaults to true.
		/// </summary>
		public static ProjectData FromDTOSubject(DTOSubject dtoSubject, Dictionary<string, string> users = null, bool sharedWithMe = true)
		{
			var project = new ProjectData();

			project.Name = dtoSubject.Name;
			project.ID = dtoSubject.OriginalId;
			project.Description = dtoSubject.Description;
			project.ProjectType = ProjectTypeFromString(dtoSubject.Type);
			project.CreatedAt = dtoSubject.OriginalTimestamp.ToLocalTime();
			project.LastModifiedAt = dtoSubject.OriginalTimestamp.ToLocalTime();
			project.CreatedBy = users != null && users.ContainsKey(dtoSubject.CreatedBy) ? users[dtoSubject.CreatedBy] : null;
			project.IsSharedWithMe = sharedWithMe;

			return project;
		}
	}
}
