using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.ExternalData.Cache
{
    /// <summary>
    /// Provides methods to update cache for all variants of external projects for specified document.
    /// </summary>
    public interface IExternalProjectCacheManager
    {
        /// <summary>
        /// Updates the cache for one external project.
        /// </summary>
        /// <param name="documentFileName">File name of the document which uses the external project.</param>
        /// <param name="projectSource">Source of the external project which cache to update.</param>
        /// <param name="externalProjectsCache">External projects cache to update.</param>
        void UpdateProjectCache(string documentFileName, string projectSource, ExternalProjectCacheList externalProjectsCache);

        /// <summary>
        /// Updates the cache for given project sources.
        /// </summary>
        /// <param name="documentFileName">File name of the document which uses the external project.</param>
        /// <param name="projectSources">Sources of the external projects which cache to update.</param>
        /// <param name="externalProjectsCache">Cache to update.</param>
        void UpdateProjectsCache(string documentFileName, IEnumerable<string> projectSources, ExternalProjectCacheList externalProjectsCache);
    }
}
