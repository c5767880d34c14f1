/*
 * Where a library is stored: local, database, workspace or on-premises server.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Enums
{
	public enum LocationType
	{
		Local,
		Database,
		Workspace,
		OnPremServer
	}
}
