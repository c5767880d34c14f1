namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Represents local drive.
	/// </summary>
	public class LocalDrive : LocalFolder
	{
		/// <summary>
		/// Gets or sets full name (with \).
		/// </summary>
		public string FullName { get; set; }

		/// <summary>
		/// Gets or sets drive type.
		/// </summary>
		public string DriveType { get; set; }

		/// <summary>
		/// Gets or sets free space.
		/// </summary>
		public string FreeSpace { get; set; }

		/// <summary>
		/// Gets or sets drive total size.
		/// </summary>
		public string TotalSize { get; set; }
	}
}
