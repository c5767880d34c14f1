/*
 * Opens an Entity Framework context on a SQLite file and, when that file is missing or empty,
 * creates the schema from the code-first model. The static constructor installs the SQLite
 * provider configuration before any context is built. OnModelCreating stores the model builder in
 * a static field and disables EF's own initializer. CreateCacheFile later builds that model and
 * passes it to SqliteDatabaseCreator while holding a named mutex.
 */
#nullable disable

using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using SQLite.CodeFirst;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data;

internal class CacheContext : DbContext
{
    /// <summary>
    /// Static because EF caches the model per context type, so later instances may not see
    /// OnModelCreating run again but still need the builder.
    /// </summary>
    private static DbModelBuilder cacheModelBuilder;

    static CacheContext()
    {
        DbConfiguration.SetConfiguration(new SqLiteConfiguration());
    }

    /// <summary>
    /// Creates cache if it doesn't exist and initializes context.
    /// </summary>
    /// <param name="cacheFilePath">Path to MDS file letting context know where to store data in SqLite DB</param>
    public CacheContext(string cacheFilePath) : base(GetConnection(cacheFilePath), contextOwnsConnection: true)
    {
        // A zero-length file at the path counts as absent, so it also gets a schema.
        if (!CacheExists(cacheFilePath))
        {
            CreateCacheFile(cacheFilePath);
        }
    }
    
    protected override void OnModelCreating(DbModelBuilder modelBuilder)
    {
        cacheModelBuilder = modelBuilder;
        Database.SetInitializer<CacheContext>(null);
    }

    private static SQLiteConnection GetConnection(string cacheFilePath)
    {
        return new SQLiteConnection($"Data Source={cacheFilePath}");
    }

    private static bool CacheExists(string fileName)
    {
        return File.Exists(fileName) && GetFileSize(fileName) > 0;
    }

    private static long GetFileSize(string fileName)
    {
        var info = new FileInfo(fileName);
        return info.Length;
    }

    private void CreateCacheFile(string fileName)
    {
        // The name uses only the file name without extension, so creation for that name is
        // serialized across processes; files with the same name in different folders share one
        // mutex.
        var mtx = new Mutex(false, $"CacheContext {Path.GetFileNameWithoutExtension(fileName)}");
        mtx.WaitOne();

        try
        {
            // Runs before cacheModelBuilder is read below, because only OnModelCreating assigns
            // that field.
            Database.Initialize(force: false);

            // Checked again under the mutex because another holder may have created the file
            // meanwhile; returning here still releases the mutex through finally.
            if (CacheExists(fileName))
            {
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            var model = cacheModelBuilder.Build(Database.Connection);

            var databaseCreator = new SqliteDatabaseCreator();
            databaseCreator.Create(Database, model);
        }
        finally
        {
            mtx.ReleaseMutex();
        }
    }

    public DbSet<TblScoredDocument> ScoredDocuments { get; set; }
    public DbSet<TblItemRevision> ItemRevisions { get; set; }
    public DbSet<TblItemRevisionLink> ItemRevisionLinks { get; set; }
    public DbSet<TblFolder> Folders { get; set; }
    public DbSet<TblTag> Tags { get; set; }
    public DbSet<TblLifecycleState> LifecycleStates { get; set; }
    public DbSet<TblScoredDocumentParam> ScoredDocumentParams { get; set; }
    public DbSet<TblFolderType> FolderTypes { get; set; }
}
