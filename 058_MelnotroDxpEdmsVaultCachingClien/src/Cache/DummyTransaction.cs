/*
 * IDbTransaction whose Commit, Rollback and Dispose do nothing, with a null Connection and an
 * unspecified isolation level.
 */
using System.Data;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache;

public class DummyTransaction : IDbTransaction
{
    public IDbConnection Connection => null;
    public IsolationLevel IsolationLevel { get; } = IsolationLevel.Unspecified;

    public void Commit()
    {
    }

    public void Rollback()
    {
    }

    public void Dispose()
    {
    }
}
