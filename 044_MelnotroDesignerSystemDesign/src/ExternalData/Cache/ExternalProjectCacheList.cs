/*
 * A dictionary of project caches keyed case-insensitively by source project, plus a MEF-exported
 * manager that rebuilds entries. The manager removes the old entry, opens the project from a path
 * resolved against a base path, compiles it, builds a fresh cache and stores it. If the project
 * cannot be opened, the entry stays removed.
 */
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.Helpers;
using RT_Workspace;
using Melnotro.Edp.Interfaces.RT_Workspace.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.SystemDesign.ExternalData.Cache
{
    public class ExternalProjectCacheList
    {
        private readonly Dictionary<string, ExternalProjectCache> projects = new Dictionary<string, ExternalProjectCache>();

        internal ExternalProjectCacheList()
        {

        }

        public IReadOnlyDictionary<string, ExternalProjectCache> Projects => projects;

        /// <summary>
        /// For example, "Proj.PrjPcb" and "PROJ.PRJPCB" map to the same key. A null source project
        /// throws here.
        /// </summary>
        public string GetCacheKey(string sourceProject)
        {
            return sourceProject.ToUpperInvariant();
        }

        private void InternalAdd(
            string cacheKey,
            ExternalProjectCache cache)
        {
            projects.Add(cacheKey, cache);
        }

        private void InternalRemove(string cacheKey)
        {
            projects.Remove(cacheKey);
        }

        internal void AddOrReplace(ExternalProjectCache cache)
        {
            string cacheKey = GetCacheKey(cache.SourceProject);
            // Removing first keeps the Dictionary.Add inside InternalAdd from throwing on an
            // existing key. Removing a missing key does nothing.
            InternalRemove(cacheKey);
            InternalAdd(cacheKey, cache);
        }

        /// <summary>
        /// Unlike AddOrReplace, this throws ArgumentException when a cache for the same key already
        /// exists.
        /// </summary>
        internal ExternalProjectCache Add(
            string sourceProject)
        {
            ExternalProjectCache cache = new ExternalProjectCache(sourceProject);
            
            string cacheKey = GetCacheKey(cache.SourceProject);
            InternalAdd(cacheKey, cache);
            
            return cache;
        }

        internal void Remove(
            string sourceProject)
        {
            string cacheKey = GetCacheKey(sourceProject);
            InternalRemove(cacheKey);
        }

        internal void Clear()
        {
            projects.Clear();
        }

        internal ExternalProjectCache Find(
            string sourceProject)
        {
            string cacheKey = GetCacheKey(sourceProject);
            // Returns null for unknown projects instead of throwing.
            return projects.TryGetValue(cacheKey, out ExternalProjectCache cache) ? cache : null;
        }
    }

    [Export(typeof(IExternalProjectCacheManager))]
    public class ExternalProjectCacheManager : IExternalProjectCacheManager
    {
        public ExternalProjectCacheManager()
        {

        }

        public void UpdateProjectCache(
            string basePath,
            string sourceProject,
            ExternalProjectCacheList projectsCache)
        {
            // The old cache is dropped before the lookup, so an unreachable project leaves no
            // stale entry behind.
            projectsCache.Remove(sourceProject);

            IProject edpProject = EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(basePath, sourceProject));
            if (edpProject == null)
            {
                return;
            }

            // The project is compiled before the cache is built, so the builder reads the project
            // in its compiled state.
            EdpHelper.Compile(edpProject);
            ExternalProjectCache projectCache = ExternalProjectCacheBuilder.Build(edpProject, sourceProject);

            projectsCache.AddOrReplace(projectCache);
        }

        public void UpdateProjectsCache(
            string documentFileName,
            IEnumerable<string> projectSources,
            ExternalProjectCacheList projectsCache)
        {
            projectSources.Foreach(projectSource => 
            {
                // The document file name serves as the base path for resolving each relative
                // project source.
                UpdateProjectCache(documentFileName, projectSource, projectsCache);
            });
        }
    }
}
