/*
 * Keeps one entry per project path, holding the document relation, five getter delegates and a map
 * of cross-reference texts by handle. The registration methods create the entry on first use, so
 * documents and getters can be registered in any order. UnregisterProject removes the whole entry,
 * while UnregisterDocumentsProvider only clears the getters. Every dictionary access takes the
 * single sync lock; the Get methods find the entry under the lock but invoke the getter after
 * releasing it. GetProjectVariantId doesn't use the map at all and asks the workspace resolved
 * from the container instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_Workspace;

namespace Melnotro.Sch.Base.Cache
{
    /// <summary>
    /// The open projects by their file path: which documents each holds, the getters its compiled
    /// documents are read through, and the cross-reference texts last compiled for it. Paths are
    /// compared ignoring case; a getter of an unregistered project reads as no document.
    /// </summary>
    public class ProjectReference : IProjectReference
    {
        /// <summary>
        /// Each delegate is null until registered, and a null getter makes the matching Get method
        /// return null without calling anything.
        /// </summary>
        private sealed class Entry
        {
            public IProjectDocumentsRelation Documents;
            public Func<string, IDDMDocument> Logical;
            public Func<string, IDDMDocument> LogicalByUniqueId;
            public Func<string, string, IDDMDocument> Physical;
            public Func<IDocument> Flattened;
            public Func<IElectronicsSystemDesignDocument> ElectronicsSystemDesign;
            /// <summary>
            /// Created with the entry, so it is never null; handles are compared with the default
            /// case-sensitive string comparison.
            /// </summary>
            public readonly Dictionary<string, string> CrossRefObjectsInfos = new Dictionary<string, string>();
        }

        /// <summary>
        /// Case is ignored, so "C:\P\a.prj" and "c:\p\A.PRJ" are one project, but paths aren't
        /// otherwise normalised; a null path passed to GetOrAdd or Remove throws
        /// ArgumentNullException.
        /// </summary>
        private readonly Dictionary<string, Entry> projects = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);
        private readonly object sync = new object();

        /// <summary>
        /// Takes no lock itself; every caller holds sync around it.
        /// </summary>
        private Entry GetOrAdd(string projectPath)
        {
            if (!projects.TryGetValue(projectPath, out var entry))
                projects[projectPath] = entry = new Entry();
            return entry;
        }

        private Entry Find(string projectPath)
        {
            // A null path yields null rather than the exception the dictionary would throw.
            lock (sync)
                return projectPath != null && projects.TryGetValue(projectPath, out var entry) ? entry : null;
        }

        public void RegisterProject(string projectPath, IProjectDocumentsRelation documents)
        {
            // Re-registering replaces the documents but keeps the getters and cross-reference
            // texts.
            lock (sync)
                GetOrAdd(projectPath).Documents = documents;
        }

        public void UnregisterProject(string projectPath)
        {
            // Drops the getters and texts too; a later getter registration starts a fresh entry
            // without documents.
            lock (sync)
                projects.Remove(projectPath);
        }

        /// <summary>
        /// The first registered project that holds the document.
        /// </summary>
        public string FindProject(string documentPath)
        {
            // Projects without documents are skipped; with no match the default pair's null Key is
            // returned. If two projects hold the document, which one comes first follows the
            // dictionary's enumeration order, which the API doesn't define.
            lock (sync)
                return projects.FirstOrDefault(pair => pair.Value.Documents?.ContainsByPath(documentPath) == true).Key;
        }

        public void RegisterDocumentLogicalGetter(string projectPath, Func<string, IDDMDocument> documentGet)
        {
            // Replaces any earlier logical getter for that project.
            lock (sync)
                GetOrAdd(projectPath).Logical = documentGet;
        }

        public void RegisterDocumentLogicalByUniqueIdGetter(string projectPath, Func<string, IDDMDocument> documentGet)
        {
            lock (sync)
                GetOrAdd(projectPath).LogicalByUniqueId = documentGet;
        }

        public void RegisterDocumentPhysicalGetter(string projectPath, Func<string, string, IDDMDocument> documentGet)
        {
            lock (sync)
                GetOrAdd(projectPath).Physical = documentGet;
        }

        public void RegisterDocumentFlattenedGetter(string projectPath, Func<IDocument> documentGet)
        {
            lock (sync)
                GetOrAdd(projectPath).Flattened = documentGet;
        }

        public void RegisterElectronicsSystemDesignDocumentGetter(string projectPath, Func<IElectronicsSystemDesignDocument> documentGet)
        {
            lock (sync)
                GetOrAdd(projectPath).ElectronicsSystemDesign = documentGet;
        }

        public IDDMDocument GetLogicalDocument(string projectPath, string documentPath)
            => Find(projectPath)?.Logical?.Invoke(documentPath);

        public IDDMDocument GetLogicalDocumentByUniqueId(string projectPath, string documentUniqueId)
            => Find(projectPath)?.LogicalByUniqueId?.Invoke(documentUniqueId);

        public IDDMDocument GetPhysicalDocument(string projectPath, string documentPath, string roomName)
            => Find(projectPath)?.Physical?.Invoke(documentPath, roomName);

        public IDocument GetFlattenedDocument(string projectPath)
            => Find(projectPath)?.Flattened?.Invoke();

        public IElectronicsSystemDesignDocument GetElectronicsSystemDesignDocument(string projectPath)
            => Find(projectPath)?.ElectronicsSystemDesign?.Invoke();

        /// <summary>
        /// Drops the getters; the project stays registered with its documents.
        /// </summary>
        public void UnregisterDocumentsProvider(string projectPath)
        {
            // An unknown path does nothing and creates no entry.
            var entry = Find(projectPath);
            if (entry == null)
                return;
            lock (sync)
            {
                entry.Logical = null;
                entry.LogicalByUniqueId = null;
                entry.Physical = null;
                entry.Flattened = null;
                entry.ElectronicsSystemDesign = null;
            }
        }

        /// <summary>
        /// The workspace project's current variant is both the project's and the active variant;
        /// null when the project has no current variant.
        /// </summary>
        public (string projectVariantId, string activeProjectVariantId) GetProjectVariantId(string projectPath)
        {
            // The ?. chain turns a missing workspace, project or current variant into (null,
            // null).
            var variant = IoCProvider.ResolveOptional<IWorkspace>()?.DM_GetProjectFromPath(projectPath)?.DM_CurrentProjectVariant();
            return (variant?.DM_UniqueId(), variant?.DM_UniqueId());
        }

        public void UpdateCrossRefObjectsInfos(string projectPath, IEnumerable<KeyValuePair<string, string>> crossRefObjectsInfosToUpdate)
        {
            lock (sync)
            {
                // Creates the entry if needed, so texts may arrive before registration. Given keys
                // are overwritten and the rest are kept, so nothing is removed; {h1:a} updated
                // with {h1:b, h2:c} becomes {h1:b, h2:c}.
                var infos = GetOrAdd(projectPath).CrossRefObjectsInfos;
                foreach (var pair in crossRefObjectsInfosToUpdate)
                    infos[pair.Key] = pair.Value;
            }
        }

        public bool TryGetCrossRefObjectsInfo(string projectPath, string handle, out string crossRefObjectsInfo)
        {
            crossRefObjectsInfo = null;
            // An unknown project returns false with a null out value and creates no entry.
            var entry = Find(projectPath);
            if (entry == null)
                return false;
            lock (sync)
                return entry.CrossRefObjectsInfos.TryGetValue(handle, out crossRefObjectsInfo);
        }
    }
}
