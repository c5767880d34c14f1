using System;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Обобщённые данные об содержимом проекта, такие как информация о местоположении, репозитории.
	/// </summary>
	public class ProjectFileContents
	{
		/// <summary>
		/// GUID управляемого проекта
		/// </summary> 
		public string ManagedProjectGuid { get; set; }

		/// <summary>
		/// GUID проекта в репозитории
		/// </summary> 
		public string VaultGuid { get; set; }

		/// <summary>
		/// Приписан ли проект к репозиторию
		/// </summary>
		public bool IsManaged => !string.IsNullOrEmpty(VaultGuid) && !string.IsNullOrEmpty(ManagedProjectGuid);

		/// <summary>
		/// Последняя дата модификации локального файла проекта
		/// </summary>
		public DateTime LastModified { get; set; }
	}
}
