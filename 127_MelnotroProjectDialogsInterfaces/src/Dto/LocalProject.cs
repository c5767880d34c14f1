using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <inheritdoc />
	public class LocalProject : LocalEntity
	{
		/// <summary>
		/// Gets or sets is project managed flag.
		/// </summary>
		public bool IsManaged { get; set; }

		/// <summary>
		/// Gets or sets managed project guid.
		/// </summary>
		public string ManagedProjectGuid { get; set; }

		/// <summary>
		/// Gets or sets vault guid.
		/// </summary>
		public string VaultGuid { get; set; }

		/// <summary>
		/// Gets or sets project type.
		/// </summary>
		public ProjectType Type { get; set; }
	}
}
