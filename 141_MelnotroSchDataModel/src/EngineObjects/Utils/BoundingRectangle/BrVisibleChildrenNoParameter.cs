using System.Collections.Generic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using SCHInterfaces.Extensions;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;

public class BrVisibleChildrenNoParameter : BoundingRectangle
{
    /// <summary>
    /// Built once, on first use, and then shared by all instances.
    /// </summary>
    private static HashSet<TObjectId>? objectsFilter;

    public BrVisibleChildrenNoParameter(IGraphicalObject graphicalObj) : base(graphicalObj)
    {
    }

    protected override void GetRelevantObjects(IGraphicalObject graphicalObj)
    {
        base.GetRelevantObjects(graphicalObj);

        if (objectsFilter == null)
        {
            // Preserve ownership of complex text objects (Designator, Name, ...)
            // so that, for example, the Parameter BR is still computed simply by transforming its children
            // instead of calculating the rotated BR of the Parameter itself
            objectsFilter = IteratorHelper.SpatialObjectsExcept(Rt_Schematic.Consts.cComplexTextObjectSet);
        }
        // Walks every depth, including subparts, and keeps only current-part primitives without an
        // owner.
        var iterator = new SchIterator((IBasicContainer)graphicalObj, TLookupDepth.eLookupSheet);        //this iterator has access to subparts
        iterator.AddObjectIdFilter(objectsFilter);
        iterator.AddFilter_CurrentPartPrimitives();
        // Overlined Text doesn't scale with objects (items with Owner != nullptr are not processed),
        // however, its BR has to be included.
        iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.Attr_Owner, SchDataIteratorFilterAbstract.BoolToInt(false)));

        // Children that are not graphical objects are skipped.
        foreach (SchBasicContainer? childObj in iterator)
        {
            if (childObj is not IGraphicalObject obj) continue;
            RelevantObjects.Add(obj);
        }
    }
}
