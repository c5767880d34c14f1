using RT_CommonInterfaces;
using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Project data to be initiated opening from OpenProject dialog.
	/// </summary>
	public class OpeningManagedProject
	{
		/// <summary>
		/// Managed project GUID.
		/// </summary>
		public string Guid { get; set; }

		/// <summary>
		/// Project name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The type of project by project ide dto.
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// ILocalInterfaces instance containing all parameters of opened project.
		/// </summary>
		public IInterfaces Parameters { get; set; }

		/// <summary>
		/// The new working directory for the project.
		/// </summary>
		public string WorkingCopyDir { get; set; }

		/// <summary>
		/// The GUID of the workspace folder, where the selected project was saved.
		/// </summary>
		public string RepositoryPath { get; set; }

		/// <summary>
		/// Ссылка на объект подключения репозиторию.
		/// </summary>
		public IVcsDesignVault VcsDesignVault { get; set; }

		/// <summary>
		/// Tells the opener whether project history must be loaded too.
		/// </summary>
		public bool NeedLoadHistory { get; set; }
	}
}
