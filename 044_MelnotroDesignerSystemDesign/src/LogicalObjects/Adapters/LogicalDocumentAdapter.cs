/*
 * Presents a logical document as ISdDocument, the root from which callers reach modules, placeable
 * components, virtual modules, connections, conflicts and harness definitions. Each kind follows
 * the same pattern: a count property on the document, then an index getter whose result
 * AdapterFactory wraps in the interface the caller asked for. The unique id is the only value here
 * that can be written back, and parameters come from ParametrizedObjectAdapter.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class LogicalDocumentAdapter : ParametrizedObjectAdapter<LogicalDocument>, ISdDocument
    {
        internal LogicalDocumentAdapter(LogicalDocument adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetUniqueId()
        {
            return AdaptedObject.UniqueId;
        }

        /// <summary>
        /// Writes straight through to the wrapped document, so any other adapter or code holding
        /// the same document sees the new id.
        /// </summary>
        public void SetUniqueId(string argValue)
        {
            AdaptedObject.UniqueId = argValue;
        }

        public int GetDocumentId()
        {
            return AdaptedObject.DocumentId;
        }

        /// <summary>
        /// The path reported to callers is the document's FileName.
        /// </summary>
        public string GetDocumentPath()
        {
            return AdaptedObject.FileName;
        }

        public int GetModuleCount()
        {
            return AdaptedObject.ModuleCount;
        }

        public ISdModule GetModule(int argIndex)
        {
            // Index checking is left to the document's GetModule, and the same holds for every
            // other indexed getter here; the adapter adds no bounds check of its own.
            return AdapterFactory.GetAdapter<ISdModule>(AdaptedObject.GetModule(argIndex));
        }

        public int GetPlaceableComponentCount()
        {
            return AdaptedObject.PlaceableComponentCount;
        }

        public ISdPlaceableComponent GetPlaceableComponent(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdPlaceableComponent>(AdaptedObject.GetPlaceableComponent(argIndex));
        }

        public int GetVirtualModuleCount()
        {
            return AdaptedObject.VirtualModuleCount;
        }

        public ISdVirtualModule GetVirtualModule(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdVirtualModule>(AdaptedObject.GetVirtualModule(argIndex));
        }

        public int GetConnectionCount()
        {
            return AdaptedObject.ConnectionCount;
        }

        public ISdConnection GetConnection(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdConnection>(AdaptedObject.GetConnection(argIndex));
        }

        public int GetConflictCount()
        {
            return AdaptedObject.ConflictCount;
        }

        public ISdConflict GetConflict(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdConflict>(AdaptedObject.GetConflict(argIndex));
        }

        public int GetHarnessDefinitionCount()
        {
            return AdaptedObject.HarnessDefinitionCount;
        }

        public ISdHarnessDefinition GetHarnessDefinition(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdHarnessDefinition>(AdaptedObject.GetHarnessDefinition(argIndex));
        }
    }
}
