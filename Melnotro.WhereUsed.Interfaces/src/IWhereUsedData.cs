using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// One row of a revision's where-used view: the item that uses it, how often, its kind and its
/// child rows; its preview image is fetched on demand.
/// </summary>
public interface IWhereUsedData
{
    string Name { get; }

    DateTime ReleaseDate { get; }

    List<IWhereUsedData> ChildData { get; }

    string ChildDataSummary { get; }

    bool IsItemSoftDeleted { get; }

    int TimesUsed { get; }

    WhereUsedContentType ContentType { get; }

    bool CanNavigateToRevision { get; }

    string VaultGuid { get; }

    string RevisionHrid { get; }

    Task<IWhereUsedPreview> GetWhereUsedPreviewAsync();
}
