/*
 * Library kinds an item can have, with None for no kind.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Enums
{
	public enum LibraryItemType
	{
		IntegratedLibrary,
		SchematicLibrary,
		PCBLibrary,
		PadViaLibrary,
		DatabaseLinkFile,
		DatabaseLibrary,
		SVNDatabaseLibrary,
		None
	}
}
