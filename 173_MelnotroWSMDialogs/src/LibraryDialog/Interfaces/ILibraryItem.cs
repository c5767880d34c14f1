/*
 * Read-only description of a library item; the assembly attribute makes internals visible to the
 * test assembly.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Melnotro.WSM.Dialogs.Tests")]
namespace Melnotro.WSM.Dialogs.LibraryDialog.Interfaces
{
	public interface ILibraryItem
	{		
		string Name { get; }
		string Description { get; }
		string DocumentKind { get; }
		LibraryItemType LibraryItemType { get; }
	}
}
