/*
 * Opens one CacheContext for a cache file and hands out repositories over it. Each repository is
 * created on first access and then reused, so all of them share the context's change tracking.
 * Save writes the pending changes of all repositories in a single SaveChanges call. Folders,
 * lifecycle states, scored documents and their parameters get a 30-minute TTL, while revisions,
 * revision links, tags and folder types get TimeSpan.MaxValue. Disposing the unit of work disposes
 * the context and, with it, the SQLite connection.
 */
using System;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Repositories;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data;

internal class UnitOfWork : IDisposable
{
    private static readonly TimeSpan DefaultEntityTtl = TimeSpan.FromMinutes(30);
    
    private CacheContext context;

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
        context = new CacheContext(cacheFilePath);
    }

    /// <summary>
    /// Built through the LifecycleStateRepository and ScoredDocumentParamRepository getters, so it
    /// uses the same instances those properties return.
    /// </summary>
    public IScoredDocumentRepository ScoredDocumentRepository =>
        scoredDocuments ?? (scoredDocuments = new ScoredDocumentRepository(context, DefaultEntityTtl, LifecycleStateRepository, ScoredDocumentParamRepository));

    public GenericRepository<TblItemRevision> ItemRevisionRepository
    {
        get { return revisions ?? (revisions = new GenericRepository<TblItemRevision>(context, TimeSpan.MaxValue)); }
    }

    public IFolderRepository FolderRepository
    {
        get { return folders ?? (folders = new FolderRepository(context, DefaultEntityTtl)); }
    }

    public GenericRepository<TblLifecycleState> LifecycleStateRepository
    {
        get { return lifecycleStates ?? (lifecycleStates = new GenericRepository<TblLifecycleState>(context, DefaultEntityTtl)); }
    }

    public GenericRepository<TblItemRevisionLink> ItemRevisionLinkRepository
    {
        get { return revisionLinks ?? (revisionLinks = new GenericRepository<TblItemRevisionLink>(context, TimeSpan.MaxValue)); }
    }

    public GenericRepository<TblTag> TagRepository
    {
        get { return tags ?? (tags = new GenericRepository<TblTag>(context, TimeSpan.MaxValue)); }
    }

    public GenericRepository<TblScoredDocumentParam> ScoredDocumentParamRepository
    {
        get { return scoredDocumentParams ?? (scoredDocumentParams = new GenericRepository<TblScoredDocumentParam>(context, DefaultEntityTtl)); }
    }

    public GenericRepository<TblFolderType> FolderTypeRepository
    {
        get { return folderTypes ?? (folderTypes = new GenericRepository<TblFolderType>(context, TimeSpan.MaxValue)); }
    }

    public void Save()
    {
        context.SaveChanges();
    }

    /// <summary>
    /// Covers six repositories and creates any that do not exist yet; item revisions and revision
    /// links are not invalidated here.
    /// </summary>
    public void InvalidateCache()
    {
        FolderRepository.InvalidateAll();
        LifecycleStateRepository.InvalidateAll();
        TagRepository.InvalidateAll();
        ScoredDocumentRepository.InvalidateAll();
        ScoredDocumentParamRepository.InvalidateAll();
        FolderTypeRepository.InvalidateAll();
    }

    #region IDisposable

    private bool disposed;

    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposed)
        {
            // Only an explicit Dispose call disposes the context, which owns the connection. The
            // flag is set either way, so later calls do nothing.
            if (disposing)
            {
                context.Dispose();
            }
        }
        this.disposed = true;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
