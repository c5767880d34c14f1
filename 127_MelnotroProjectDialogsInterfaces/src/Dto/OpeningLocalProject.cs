namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Project data to be initiated opening from OpenProject dialog.
	/// </summary>
	public class OpeningLocalProject
	{
		/// <summary>
		/// Absolute path to manageable project.
		/// Path format: [D:\...\Project.PrjDbx]
		/// </summary>
		public string Path { get; set; }
	}
}
