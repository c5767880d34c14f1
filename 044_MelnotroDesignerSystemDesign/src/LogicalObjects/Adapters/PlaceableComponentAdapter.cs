/*
 * Exposes a placeable component as ISdPlaceableComponent: its designator, comment and parameters,
 * plus its components and module entries. Each of these collections is read by its count, then
 * fetched by index, with the item wrapped by AdapterFactory.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class PlaceableComponentAdapter : ParametrizedObjectAdapter<PlaceableComponent>, ISdPlaceableComponent
    {
        public PlaceableComponentAdapter(PlaceableComponent adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public string GetComment()
        {
            return AdaptedObject.Comment;
        }

        public int GetComponentCount()
        {
            return AdaptedObject.ComponentCount;
        }

        public ISdComponent GetComponent(int index)
        {
            return AdapterFactory.GetAdapter<ISdComponent>(AdaptedObject.GetComponent(index));
        }

        public int GetEntryCount()
        {
            return AdaptedObject.EntryCount;
        }

        /// <summary>
        /// Entries come back as ISdModuleEntry, the same interface that modules and virtual modules
        /// use for their entries.
        /// </summary>
        public ISdModuleEntry GetEntry(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdModuleEntry>(AdaptedObject.GetEntry(argIndex));
        }
    }
}
