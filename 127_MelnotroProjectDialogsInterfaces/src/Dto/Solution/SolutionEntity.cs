/*
 * Named solution item; GetName serves IEDMS_SolutionEntity by returning Name.
 */
using Rt_EDMS;

namespace Melnotro.ProjectDialogs.Interfaces.Dto.Solution
{
	public class SolutionEntity : IEDMS_SolutionEntity
	{
		public string GetName() => Name;

		public string Name { get; set; }
	}
}
