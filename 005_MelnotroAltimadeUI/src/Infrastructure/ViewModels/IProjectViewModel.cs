/*
 * Contract for a project view model that takes project info and refreshes its connection, PCB
 * activation and outdated states.
 */
using Melnotro.Altimade.Contracts.Model;

namespace Melnotro.Altimade.UI.Infrastructure.ViewModels;

public interface IProjectViewModel : IViewModel
{
	void SetProjectInfo(IProjectInfo projectInfo);
	void UpdateConnectionState();
	bool IsPcbDocumentActivated { get; set; }
	void UpdateOutdatedStateIfRequired();
}
