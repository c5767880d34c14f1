/*
 * Forwards creating, checking and destroying the spatial analysis context of a document, keyed by
 * its file path, to the dynamic compilator. The compilator is resolved from the IoC provider on
 * first use and kept in a static field, so every instance of this manager shares it.
 */
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Base.Utils;
using SCHInterfaces;

namespace Melnotro.Sch.Core.SpatialAnalysis
{
    public class SpatialAnalysisContextsManager : ISpatialAnalysisContextsManager
    {
        #region Fields

        /// <summary>
        /// Static, so one resolved compilator serves all manager instances for the life of the
        /// process.
        /// </summary>
        private static ISchDynamicCompilatorExt dynamicCompilator;
        
        #endregion Fields

        #region Properties

        /// <summary>
        /// The null-coalescing assignment resolves only while the field is null, so a null result
        /// from Resolve is retried on the next access.
        /// </summary>
        private static ISchDynamicCompilatorExt DynamicCompilator => dynamicCompilator ??= IoCProvider.Resolve<ISchDynamicCompilatorExt>();

        #endregion Properties

        #region ISpatialAnalysisContextsManager implementation
        
        public ISpatialAnalysisContext CreateContext(string documentFilePath)
        {
            return DynamicCompilator.CreateSpatialAnalysisContext(documentFilePath);
        }

        public void CheckForOptimizedWires(string documentFilePath)
        {
            DynamicCompilator.CheckForOptimizedWiresToBeSpatiallyAnalyzed(documentFilePath);
        }
        
        public void DestroyContext(string documentFilePath)
        {
            DynamicCompilator.DestroySpatialAnalysisContext(documentFilePath);
        }

        #endregion ISpatialAnalysisContextsManager Implementation
    }
}
