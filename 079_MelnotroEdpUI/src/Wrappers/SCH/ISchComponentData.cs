/*
 * Read-only string identifiers of a schematic component and its source library, passed to
 * ILibraryHelperService to get a preview.
 */
namespace Melnotro.Edp.UI.Wrappers.SCH
{
    public interface ISchComponentData
    {
        string LibraryIdentifier { get; }

        string LibraryPath { get; }

        string SourceLibraryName { get; }

        string DesignItemId { get; }

        string DatabaseTableName { get; }

        string VaultGUID { get; }

        string RevisionGUID { get; }
    }
}
