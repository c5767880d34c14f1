/*
 * Server-side project record extending ServerEntity with name, creator and modifier details,
 * repository location, type, parameters, folder and per-user permission flags. FindProjectsResult
 * returns lists of it, and ShareProjectModel.SetProjectData copies its sharing and repository
 * fields.
 */
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Project ide object dto.
	/// </summary>
	public class Project : ServerEntity
	{
		public string NAME { get; set; }

		public string DESCRIPTION { get; set; }

		public string CreatorFirstName { get; set; }

		public string CreatorLastName { get; set; }

		public string CreatorUserName { get; set; }

		public string ModifiedByFirstName { get; set; }

		public string ModifiedByLastName { get; set; }

		public string ModifiedByUserName { get; set; }

		public string REPOSITORYGUID { get; set; }

		public string REPOSITORYPATH { get; set; }

		public string PROJECTTYPE { get; set; }

		public string CREATEDBYGUID { get; set; }

		public string LASTMODIFIEDBYGUID { get; set; }

		public int ACCESSTYPE { get; set; }
		
		/// <summary>
		/// Родительский проект-источник для проекта из шаблона
		/// </summary> 
		public string SOURCEPROJECTGUID { get; set; }

		/// <summary>
		/// Linked search custom params & specified configuration ManagedProjectParameter.
		/// Like [Source] ParameterName = ParameterValue.
		/// </summary>
		public ManagedProjectParameter[] Parameters { get; set; }

		/// <summary>
		/// Typed project kind, kept next to the raw PROJECTTYPE string; nothing here keeps the two
		/// in step.
		/// </summary>
		public ProjectType Type { get; set; }

		public string FolderGuid { get; set; }

		/// <summary>
		/// Null when unset; ShareProjectModel.SetProjectData turns null into 0.
		/// </summary>
		public int? SHARINGCONTROL { get; set; }

		public bool CanUpdateSharingControl { get; set; }

		public bool CanShare { get; set; }

		public bool CanDownload { get; set; }

		public bool CanEdit { get; set; }
	}
}
