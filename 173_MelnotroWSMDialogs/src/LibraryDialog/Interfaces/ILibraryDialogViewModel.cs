/*
 * Exposes the selected library type, selects one by location and item type, and handles server
 * connection.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Interfaces
{
	public interface ILibraryDialogViewModel
	{
		IBaseViewModel CurrentLibraryType { get; }
		void SetCurrentLibraryByType(LocationType locationType, LibraryItemType libraryItemType);
		void OnServerConnected();
	}
}
