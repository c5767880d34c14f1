/*
 * Exposes a virtual module as ISdVirtualModule with its designator, title, parameters, and indexed
 * components and entries. Unlike ModuleAdapter, it reads no source project, board file or system
 * flag.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class VirtualModuleAdapter : ParametrizedObjectAdapter<VirtualModule>, ISdVirtualModule
    {
        internal VirtualModuleAdapter(VirtualModule adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public string GetTitle()
        {
            return AdaptedObject.Title;
        }

        public int GetComponentCount()
        {
            return AdaptedObject.ComponentCount;
        }

        public ISdComponent GetComponent(int argIndex)
        {
            // The index is passed unchecked to the virtual module's GetComponent, and the result
            // is wrapped as ISdComponent.
            return AdapterFactory.GetAdapter<ISdComponent>(AdaptedObject.GetComponent(argIndex));
        }

        public int GetEntryCount()
        {
            return AdaptedObject.EntryCount;
        }

        public ISdModuleEntry GetEntry(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdModuleEntry>(AdaptedObject.GetEntry(argIndex));
        }
    }
}
