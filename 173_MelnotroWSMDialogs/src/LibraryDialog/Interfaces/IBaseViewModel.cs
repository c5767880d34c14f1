/*
 * Contract for one library type option: display texts, validity, visibility, a create command,
 * location and item types, and a refresh.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using System.Windows.Input;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Interfaces
{
	public interface IBaseViewModel
	{
		bool IsValid { get; }
		bool Visible { get; set; }

		string Title { get; }
		string Name { get; }
		string Description { get; }
		string ServerDescription { get; }
		string LearnMore { get; }
		ICommand CreateLibraryCommand { get; }

		LocationType LocationType { get; }
		LibraryItemType LibraryItemType { get; set; }
		void Refresh();

		///F1 button help, field need inheritance
		string F1HelpName { get; }
	}
}
