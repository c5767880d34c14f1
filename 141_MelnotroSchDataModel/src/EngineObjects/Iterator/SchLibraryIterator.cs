/*
 * Extends the base iterator so that, for a library container, components from the library's
 * component list and their contents are added after the base pass, according to the filter list
 * and the depth.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Iterator;

public class SchLibraryIterator : SchIterator
{
    public SchLibraryIterator(ISchDataObject container) : base(container, TLookupDepth.eLookupSheet)
    {
    }

    public SchLibraryIterator(ISchDataObject container, TLookupDepth depth, TObjectSet objectSet)
        : base(container, depth, objectSet)
    {
    }

    public SchLibraryIterator(ISchDataObject container, TLookupDepth depth, TObjectId objectId)
        : base(container, depth, objectId)
    {
    }

    protected override void PrepareObjectsToIterate()
    {
        base.PrepareObjectsToIterate();

        if (Container is ISchDataLibrary library)
        {
            var list = library.GetComponentList();
            var count = list.Count();

            for (var i = 0; i < count; i++)
            {
                // Entries that are not SchDataComponent are skipped.
                if (list.Get(i) is SchDataComponent component)
                {
                    // A component that passes the filters is added itself, and its contents are
                    // gathered at both sheet and first-level depth. A rejected component's
                    // contents are still gathered, but only at sheet depth.
                    if (FilterList.ObjectPassFilters(component))
                    {
                        this.ProcessObject(component, null);

                        if (Depth == TLookupDepth.eLookupSheet || Depth == TLookupDepth.eLookupFirstLevel)
                        {
                            component.GetIteratedObjectList(this);
                        }
                    }
                    else if (Depth == TLookupDepth.eLookupSheet)
                    {
                        component.GetIteratedObjectList(this);
                    }
                }
            }
        }
    }
}
