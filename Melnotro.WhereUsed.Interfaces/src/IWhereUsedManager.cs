using System.Threading.Tasks;

namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// Finds where a vault item is used: the revisions that use its revisions, optionally only of
/// the given content types.
/// </summary>
public interface IWhereUsedManager
{
    void SetSessionId(string sessionId);

    Task<IWhereUsedEntity> GetWhereUsedAsync(string itemGuid);

    Task<IWhereUsedEntity> GetWhereUsedAsync(string itemGuid, string offlineSessionId);

    Task<IWhereUsedEntity> GetWhereUsedAsync(string itemGuid, string[] contentTypeFilter);
}
