/*
 * Gathers the objects whose rectangles form a container's bounds, after calling the base
 * implementation. An iterator over the container at sheet lookup depth is limited by a shared
 * object-id filter, the current part's primitives and an owner-attribute check. It then adds each
 * enabled graphical child to RelevantObjects.
 */
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using SCHInterfaces.Extensions;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    /// <summary>
    /// Returns bounding rectangle for a container from its enabled children, leaving out parameters, pins
    /// and complex text objects
    /// </summary>
    public class BrVisibleChildrenNoPinNoParameter : BoundingRectangle
    {
        public BrVisibleChildrenNoPinNoParameter(IGraphicalObject graphicalObj) : base(graphicalObj)
        {
        }

        /// <summary>
        /// Spatial object ids minus parameters, SchGUID and pins, then minus complex text objects.
        /// It is built once and shared by all instances.
        /// </summary>
        private static readonly TObjectSet filter = SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(
            TObjectId.eParameter,
            TObjectId.eSchGUID,
            TObjectId.ePin)).CreateExcept(SchDataConsts.ComplexTextObjectSet);

        protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
        {
            base.GetRelevantObjects(graphicalObj);
            // Overlined Text doesn't scale with objects.
            var iterator = new SchIterator((IBasicContainer)graphicalObj, TLookupDepth.eLookupSheet, filter);
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.Attr_Owner,
                SchDataIteratorFilterAbstract.BoolToInt(false)));
            foreach (SchBasicContainer childObj in iterator)
            {
                // Children that aren't graphical objects, or that are disabled, are left out of
                // RelevantObjects.
                if (childObj is not IGraphicalObject obj || obj.GetState_Disabled())
                    continue;
                RelevantObjects.Add(obj);
            }
        }
    }
}
