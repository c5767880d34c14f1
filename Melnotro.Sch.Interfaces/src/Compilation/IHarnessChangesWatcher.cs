using DMObjectInteraction.Interfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// The harness projects' watcher of the changes made to harness objects during a process: the
    /// helper of their compiled objects, command managers for a harness document, and the spatial
    /// analysis of a document.
    /// </summary>
    public interface IHarnessChangesWatcher : IChangesWatcher
    {
        IDMObjectHelper GetDMObjectHelper();

        ISchCommandManager CreateCommandManager(string projectPath, string documentFullPath, bool withRouting);

        ISpatialAnalysisContext CreateSpatialAnalysisContext(string documentFilePath);

        void CheckForOptimizedWiresToBeSpatiallyAnalyzed(string documentFilePath);

        void DestroySpatialAnalysisContext(string documentFilePath);

        void PerformSpatialAnalysis(string documentFilePath);

        /// <summary>
        /// A harness document of the project is being read from its file.
        /// </summary>
        void DocumentLoading(string projectFilePath, string documentFilePath, Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessDocument dataDocument);

        /// <summary>
        /// The properties shown for the harness objects are to be collected again.
        /// </summary>
        void SetNeedsPropertiesUpdate();

        /// <summary>
        /// The project's wiring diagram changes are brought into the layout drawing.
        /// </summary>
        void SynchroniseWiringDiagramToLayoutDrawing(string projectFilePath, string documentFilePath);

        /// <summary>
        /// The compound wires collected for the document's project are to be collected again.
        /// </summary>
        void InvalidateCompoundWiresCache(string documentFilePath);
    }
}
