using System;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Local entity base class.
	/// </summary>
	public class LocalEntity
	{
		/// <summary>
		/// Gets or sets entity path.
		/// </summary>
		public string Path { get; set; }

		/// <summary>
		/// Gets or sets entity name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets entity last modification time.
		/// </summary>
		public DateTime LastModified { get; set; }
	}
}
