/*
 * Connection states to a workspace or an on-premises server.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Enums
{
	public enum ConnectionState
	{
		WorkspaceConnected,
		OnPremConnected,
		ActivateWorkspace,
		IsNotConnectedToWorkspace,
		IsNotConnectedToOnPrem
	}
}
