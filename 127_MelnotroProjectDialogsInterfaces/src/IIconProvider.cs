using Melnotro.Dxp.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces
{
	/// <summary>
	/// Represents project icons provider.
	/// </summary>
	public interface IIconProvider
	{
		/// <summary>
		/// Gets image path by project name.
		/// </summary>
		string GetImagePathByProjectName(string prjName, string vaultGuid, bool isManaged);

		/// <summary>
		/// Gets image path by project type.
		/// </summary>
		/// <param name="type">Project type.</param>
		/// <param name="vaultGuid">Vault guid for managed project.</param>
		/// <param name="isManaged">Managed flag.</param>
		/// <returns>Path to icon.</returns>
		string GetImagePathByProjectName(ProjectType type, string vaultGuid, bool isManaged);

		/// <summary>
		/// Gets file path to switch icon by file extension of document kind.
		/// </summary>
		/// <param name="documentKind">Document kind.</param>
		/// <param name="size">Icon size.</param>
		/// <returns>File path for passed document kind.</returns>
		string GetIconPathByDocumentKind(string documentKind, ImageSize size);
	}
}
