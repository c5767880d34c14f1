using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace SelsaRix.UploaderWcfServiceLibrary.Db
{
    /// <summary>
    /// The served System.Data.SQLite is its netstandard2.0 build, whose SQLiteConnection does not
    /// name its DbProviderFactory as the .NET Framework build does; Entity Framework asks the
    /// connection for it to find the provider. This resolver answers SQLiteFactory for SQLite
    /// connections and leaves every other connection to Entity Framework's own resolver. It is
    /// added when this assembly loads, before any context is made.
    /// </summary>
    internal sealed class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
    {
        private readonly IDbProviderFactoryResolver inner;

        private SQLiteProviderFactoryResolver(IDbProviderFactoryResolver inner)
        {
            this.inner = inner;
        }

        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            return connection is SQLiteConnection ? SQLiteFactory.Instance : inner.ResolveProviderFactory(connection);
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            DbConfiguration.Loaded += (sender, e) =>
                e.ReplaceService<IDbProviderFactoryResolver>((resolver, key) => new SQLiteProviderFactoryResolver(resolver));
        }
    }
}
