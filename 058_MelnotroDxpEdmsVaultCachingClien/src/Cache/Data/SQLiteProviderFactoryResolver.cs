using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data;

/// <summary>
/// The served System.Data.SQLite is its netstandard2.0 build, whose SQLiteConnection does not name
/// its DbProviderFactory as the .NET Framework build does; Entity Framework asks the connection for
/// it to find the provider. This resolver answers SQLiteFactory for SQLite connections and the
/// registered factory for any other (set by SqLiteConfiguration).
/// </summary>
internal sealed class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
{
    public DbProviderFactory ResolveProviderFactory(DbConnection connection)
    {
        return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
    }
}
