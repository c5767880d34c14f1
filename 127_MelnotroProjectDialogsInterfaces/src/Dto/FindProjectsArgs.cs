/*
 * Search request for project lists: a filter, a sort field and direction, and a page given as
 * start index and page size.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Arguments for finding projects.
	/// </summary>
	public class FindProjectsArgs
	{
		public string Filter { get; set; }
		public string OrderBy { get; set; }
		public bool OrderByAsc { get; set; }
		public int StartIndex { get; set; }
		public int CountPerPage { get; set; }
		public bool IsServerSearchSupported { get; set; }
	}
}
