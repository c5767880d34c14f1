/*
 * Try-pattern lookup of a LibraryUpdateOption by identifier kind, library identifier and design
 * item id.
 */
using Melnotro.Sch.Data.Project.Project;
using RT_Library;

namespace Melnotro.Sch.Data.Project.Interfaces
{
    public interface ILibraryUpdateOptions
    {
        bool TryGetLibraryUpdateOption(TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string designItemId, out LibraryUpdateOption libraryUpdateOption);
    }
}
