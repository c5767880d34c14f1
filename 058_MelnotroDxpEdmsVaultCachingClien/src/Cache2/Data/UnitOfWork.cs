/*
 * Owns one SQLite connection to a cache file and hands out repositories that share it. The
 * constructor opens an existing non-empty file directly, or creates the file and all tables while
 * holding a named mutex. Repository properties are built lazily on first access and capture the
 * connection at that moment, so the connection must be open before any property is read.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data
{
    internal class UnitOfWork : IDisposable
    {
        /// <summary>
        /// Lifetime for folder, lifecycle state and scored document data; the other repositories
        /// use TimeSpan.MaxValue, so their rows never expire by age.
        /// </summary>
        private static readonly TimeSpan DefaultEntityTtl = TimeSpan.FromMinutes(30);
        private SQLiteConnection connection;

        private IScoredDocumentRepository scoredDocuments;
        private GenericRepository<TblItemRevision> revisions;
        private IFolderRepository folders;
        private GenericRepository<TblItemRevisionLink> revisionLinks;
        private GenericRepository<TblTag> tags;
        private GenericRepository<TblLifecycleState> lifecycleStates;
        private GenericRepository<TblScoredDocumentParam> scoredDocumentParams;
        private GenericRepository<TblFolderType> folderTypes;

        public UnitOfWork(string cacheFilePath)
        {
            if (!CacheExists(cacheFilePath))
            {
                CreateCacheFile(cacheFilePath);
            }
            else
            {
                connection = GetConnection(cacheFilePath);
            }
        }

        private static bool CacheExists(string fileName)
        {
            // A zero-length file counts as missing, so it is rebuilt with tables.
            return File.Exists(fileName) && GetFileSize(fileName) > 0;
        }

        private static long GetFileSize(string fileName)
        {
            FileInfo finfo = new FileInfo(fileName);
            return finfo.Length;
        }

        private SQLiteConnection GetConnection(string cacheFilePath)
        {
            var connection = new SQLiteConnection($"Data Source={cacheFilePath}");
            connection.Open();
            return connection;
        }

        private void CreateCacheFile(string fileName)
        {
            // The mutex is named by file name without extension, so processes creating the same
            // cache take turns here; files with the same name in different folders share the lock
            // too.
            var mutex = new Mutex(false, "CacheContext " + Path.GetFileNameWithoutExtension(fileName));

            mutex.WaitOne();

            try
            {
                // Checked again after acquiring the mutex because another process or thread may
                // have finished creating the file while this one waited.
                if (CacheExists(fileName))
                {
                    connection = GetConnection(fileName);
                    return;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                SQLiteConnection.CreateFile(fileName);

                connection = GetConnection(fileName);

                // Each property creates its repository on the new connection, and the tables are
                // created in this order before the mutex is released.
                TagRepository.CreateTable();
                FolderTypeRepository.CreateTable();
                FolderRepository.CreateTable();
                ItemRevisionLinkRepository.CreateTable();
                ItemRevisionRepository.CreateTable();
                LifecycleStateRepository.CreateTable();
                ScoredDocumentRepository.CreateTable();
                ScoredDocumentParamRepository.CreateTable();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// The scored document repository receives the lifecycle state and parameter repositories,
        /// which are created first if needed.
        /// </summary>
        public IScoredDocumentRepository ScoredDocumentRepository => scoredDocuments ??= new ScoredDocumentRepository(connection, DefaultEntityTtl, LifecycleStateRepository, ScoredDocumentParamRepository);
        public GenericRepository<TblItemRevision> ItemRevisionRepository => revisions ??= new ItemRevisionRepository(connection, TimeSpan.MaxValue);
        public IFolderRepository FolderRepository => folders ??= new FolderRepository(connection, DefaultEntityTtl);
        public IGenericRepository<TblLifecycleState> LifecycleStateRepository => lifecycleStates ??= new LifecycleStateRepository(connection, DefaultEntityTtl);
        public IGenericRepository<TblItemRevisionLink> ItemRevisionLinkRepository => revisionLinks ??= new ItemRevisionLinkRepository(connection, TimeSpan.MaxValue);
        public IGenericRepository<TblTag> TagRepository => tags ??= new TagRepository(connection, TimeSpan.MaxValue);
        public IGenericRepository<TblScoredDocumentParam> ScoredDocumentParamRepository => scoredDocumentParams ??= new ScoredDocumentParamRepository(connection, DefaultEntityTtl);
        public IGenericRepository<TblFolderType> FolderTypeRepository => folderTypes ??= new FolderTypeRepository(connection, TimeSpan.MaxValue);

        /// <summary>
        /// The transaction is on the shared connection, so it covers writes from every repository
        /// of this instance.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return connection.BeginTransaction();
        }

        public void InvalidateCache()
        {
            // ItemRevisionLinkRepository is not invalidated here, so its rows keep their expiry
            // times.
            ItemRevisionRepository.InvalidateAll();
            FolderRepository.InvalidateAll();
            LifecycleStateRepository.InvalidateAll();
            TagRepository.InvalidateAll();
            ScoredDocumentRepository.InvalidateAll();
            ScoredDocumentParamRepository.InvalidateAll();
            FolderTypeRepository.InvalidateAll();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Only the managed path closes the connection; once disposed is set, later
                    // calls do nothing.
                    connection.Close();
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
    }
}
