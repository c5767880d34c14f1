/*
 * Outcome of checking a working-copy directory: the path, a non-empty flag and error text.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	public class WorkingCopyCheckResult
	{
		public string Dir { get; set; }

		public bool IsDirNotEmpty { get; set; }

		public string Error { get; set; }
	}
}
