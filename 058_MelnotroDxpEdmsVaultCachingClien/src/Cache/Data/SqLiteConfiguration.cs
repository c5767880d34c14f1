/*
 * Entity Framework configuration that registers System.Data.SQLite as the ADO.NET factory under
 * both invariant names, its EF6 provider services, and a resolver that maps SQLite connections
 * back to their factory.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data;

public class SqLiteConfiguration : DbConfiguration
{
    public SqLiteConfiguration()
    {
        SetProviderFactory("System.Data.SQLite", (DbProviderFactory) SQLiteFactory.Instance);
        SetProviderFactory("System.Data.SQLite.EF6", (DbProviderFactory) SQLiteProviderFactory.Instance);
        SetProviderServices("System.Data.SQLite", (DbProviderServices) SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
    }
}
