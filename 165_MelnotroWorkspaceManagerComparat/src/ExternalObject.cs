/*
 * Wraps an IWrapper and copies its kind, bounding rectangle, identifier, extended description,
 * hash, layer and grouped-object count into properties when it is constructed, reading them
 * through DMObjectHelper. Two methods change the wrapped object and then re-read only the one
 * cached value they affect.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using rt_basic;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ExternalObject : DMObject
    {
        private IWrapper WrapperIntf { get; set; }
        public int Kind { get; }
        public TRect BoundingRectangle { get; private set; }
        public string Identifier { get; }
        public string ExtendedDescription { get; }
        public int Hash { get; }
        public int Layer { get; }
        public int GroupedSchObjects_Count { get; private set; }

        public ExternalObject(IWrapper wrapper) : base(wrapper)
        {
            WrapperIntf = wrapper;

            // object values that will effect compare result
            Kind = DMObjectHelper.Kind(wrapper);
            BoundingRectangle = DMObjectHelper.BoundingRectangle(wrapper);
            Identifier = DMObjectHelper.Identifier(wrapper).Unnull();
            ExtendedDescription = DMObjectHelper.ExtendedDescription(wrapper).Unnull();
            Hash = DMObjectHelper.GetHash(wrapper);
            Layer = DMObjectHelper.Layer(wrapper);
            GroupedSchObjects_Count = wrapper.DM_GroupedSchObjects_Count();
        }

        /// <summary>
        /// Groups the other object's wrapper under this one, then re-reads the count so
        /// GroupedSchObjects_Count matches the wrapper. schObject must not be null.
        /// </summary>
        public void AddGroupedSchObject(ExternalObject schObject)
        {
            DMObjectHelper.AddGroupedSchObject(WrapperIntf, schObject.WrapperIntf);
            GroupedSchObjects_Count = WrapperIntf.DM_GroupedSchObjects_Count();
        }

        /// <summary>
        /// Moves the wrapped object, then re-reads BoundingRectangle. Kind, Hash and the other
        /// values keep their constructor snapshot.
        /// </summary>
        public void MoveBy(int deltaX, int deltaY)
        {
            DMObjectHelper.MoveBy(WrapperIntf, deltaX, deltaY);
            BoundingRectangle = DMObjectHelper.BoundingRectangle(WrapperIntf);
        }
    }
}
