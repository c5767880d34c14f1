using RT_Workspace;
using System;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Stack usage behavior is expected. Do not dynamically allocate.
    /// Instantiate via scoping a using block like this:
    ///     using (new GraphicallyInvalidateGuard(project, documentPath))
    ///     {
    ///         // your code block
    ///     }
    /// Make sure to hold a strong reference to the project or you might
    /// run into exceptions.
    /// </summary>
    public class GraphicallyInvalidateGuard : IDisposable
    {
        private GraphicallyInvalidateCache cache;

        public GraphicallyInvalidateGuard(RT_Workspace.IProject project, string documentPath)
        {
            // The wrapper is disposed at the end of the constructor, so only the cache reference
            // is held after it returns.
            using var unifiedDataModel = new ComWrapperExt<IUnifiedDataModel>(project.DM_DataModel(), project);
            // If the path does not load as a SchDocument, no Begin is issued and Dispose does
            // nothing, keeping Begin and End paired.
            if (unifiedDataModel.Value?.LoadDocumentByPath(documentPath) is SchDocument document)
            {
                cache = document.GetInvalidateCache();
                cache.Begin();
            }
        }

        public void Dispose()
        {
            if (cache != null)
            {
                cache.End();
                // Clearing the field makes a second Dispose a no-op instead of a second End.
                cache = null;
            }
        }
    }
}
