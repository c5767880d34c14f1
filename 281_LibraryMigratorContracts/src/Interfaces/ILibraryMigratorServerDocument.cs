/*
 * A COM-visible, IUnknown-based contract for a document that reports its selected entities and
 * accepts library paths to add.
 */
using System.Runtime.InteropServices;

namespace LibraryMigrator.Contracts.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILibraryMigratorServerDocument
{
	ILibraryMigratorEntity[] GetSelectedEntities();

	void AddLibraries(string[] libraryPathes);
}
