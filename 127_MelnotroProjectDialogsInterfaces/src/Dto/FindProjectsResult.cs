using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Projects find results with total count.
	/// </summary>
	public class FindProjectsResult
	{
		/// <summary>
		/// Found projects ide dto.
		/// </summary>
		public List<Project> Projects { get; set; }

		/// <summary>
		/// Total found projects count.
		/// </summary>
		public int TotalCount { get; set; }
	}
}
