/*
 * Identifies where an item comes from: its design item id, its vault, item and revision GUIDs, its
 * source library and its component kind.
 */
using RT_Workspace;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessVaultItem
{
    string? DesignItemId { get; }
    string? VaultGUID { get; }
    string? ItemGUID { get; }
    string? RevisionGUID { get; }
    string? SourceLibraryName { get; }
    TComponentKind ComponentKind { get; }
}
