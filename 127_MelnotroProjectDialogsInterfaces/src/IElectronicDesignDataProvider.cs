/*
 * Runs a clone dialog for a source project, returning a flag and handing out the cloned project.
 */
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces
{
	public interface IElectronicDesignDataProvider
	{
		bool RunCloneDialog(Project sourceProject, out OpeningManagedProject clonedProject);
	}
}
