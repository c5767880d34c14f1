using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Represents menu item dto.
	/// </summary>
	public class MenuItem
	{
		/// <summary>
		/// Gets or sets menu item header text.
		/// </summary>
		public string Header { get; set; }

		/// <summary>
		/// Gets or sets parameters as string.
		/// </summary>
		public string ParametersAsString { get; set; }

		/// <summary>
		/// Gets or sets parsed parameters dictionary.
		/// </summary>
		public Dictionary<string, string> ParsedParameters { get; set; }
	}
}
