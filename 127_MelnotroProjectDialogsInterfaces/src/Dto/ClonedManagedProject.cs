using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Клонированный проект.
	/// </summary>
	public class ClonedManagedProject
	{
		/// <summary>
		/// Name and Description of the clone as entered by the user.
		/// </summary>
		public string Name { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Resulting working directory.
		/// </summary>
		public string WorkingCopyDir { get; set; }

		/// <summary>
		/// The GUID of the workspace folder, where the cloned project was saved.
		/// </summary>
		public string RepositoryPath { get; set; }

		/// <summary>
		/// Kept apart from RepositoryPath, which its comment gives as the folder GUID.
		/// </summary>
		public string ServerFolder { get; set; }

		/// <summary>
		/// Vault connection used for the clone; may be null if never set.
		/// </summary>
		public IVcsDesignVault VcsDesignVault { get; set; }

		/// <summary>
		/// Параметры проекта вида [Source] ParameterName=ParameterValue.
		/// </summary>
		public ManagedProjectParameter[] Parameters { get; set; }
	}
}
