/*
 * Caches, per document path, the first revision the version-control manager reports for the
 * repository's project. On a cache miss the manager is queried only when VCS is active and the
 * project yields a VCS project. Only successful lookups are stored, so a null result is retried on
 * the next call. Invalidate empties the cache so revisions are fetched again.
 */
using System;
using System.Collections.Generic;
using RT_VcsInterfaces;

namespace Melnotro.BOM.Repository
{
    internal sealed class VcsDocumentRevisions : IVcsDocumentRevisions
    {
        private readonly BomRepository repository;
        /// <summary>
        /// Keys ignore case, so "Board.PcbDoc" and "board.pcbdoc" share one cached entry.
        /// </summary>
        private readonly Dictionary<string, IVcsDocumentRevision> documentRevisions = new Dictionary<string, IVcsDocumentRevision>(StringComparer.OrdinalIgnoreCase);

        public VcsDocumentRevisions(BomRepository repository)
        {
            this.repository = repository;
        }

        public IVcsDocumentRevision GetRevision(string documentPath)
        {
            if (string.IsNullOrWhiteSpace(documentPath))
            {
                // Blank paths return null without touching the cache or the manager.
                return null;
            }

            if (documentRevisions.TryGetValue(documentPath, out var revision))
            {
                return revision;
            }

            var vcsManager = VCS.GlobalVars.VcsManager;
            if (vcsManager == null)
            {
                return null;
            }

            if (!vcsManager.IsVCSActive())
            {
                return null;
            }

            var vcsProject = (IVcsProject)repository.Project?.DM_GetVCSProject();
            if (vcsProject == null)
            {
                return null;
            }

            var revisionInfos = vcsManager.GetRevisions(vcsProject, documentPath);
            if (revisionInfos == null || revisionInfos.GetCount() < 1)
            {
                return null;
            }

            // The entry at index 0 is taken as the document's revision; which revision comes first
            // is decided by the manager.
            var revisionInfo = revisionInfos.GetItems(0);
            if (revisionInfo == null)
            {
                return null;
            }

            revision = new VcsDocumentRevision(revisionInfo);
            // Add cannot collide here because the TryGetValue above missed for this key.
            documentRevisions.Add(documentPath, revision);
            return revision;
        }

        /// <summary>
        /// Clears every cached revision; the next GetRevision for any path queries the manager
        /// again.
        /// </summary>
        public void Invalidate() => documentRevisions.Clear();
    }
}
