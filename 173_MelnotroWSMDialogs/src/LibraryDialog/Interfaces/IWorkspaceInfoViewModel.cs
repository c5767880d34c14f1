/*
 * Workspace identity and connection status with a connect command, tagged with its location type.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using System.Windows.Input;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Interfaces
{
	public interface IWorkspaceInfoViewModel
	{
		string WorkspaceId { get; }
		string WorkspaceName { get; }
		bool IsConnected { get; set; }
		ICommand ConnectWorkSpaceCommand { get; }
		LocationType LocationType { get; }
	}
}
