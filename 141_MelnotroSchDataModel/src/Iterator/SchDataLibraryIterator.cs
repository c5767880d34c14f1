/*
 * Extends the gather for a library container. Besides the base gather, it walks the library's
 * component list and adds each component that passes the filters, plus, depending on depth, the
 * objects inside components. A flag decides whether the base gather runs before or after this
 * walk.
 */
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Iterator;

public class SchDataLibraryIterator : SchDataIterator, ISchDataLibraryIterator
{
    private bool gatherCurrentLast = false;

    public SchDataLibraryIterator() { }

    public SchDataLibraryIterator(SCHInterfaces.ISchLib library)
        : this((library as IDataObjectOwner)?.GetDataObject() as Melnotro.Sch.Interfaces.Objects.ISchDataLibrary) { }

    public SchDataLibraryIterator(Melnotro.Sch.Interfaces.Objects.ISchDataLibrary library)
        : base(library) { }

    public bool GetGatherCurrentLast()
    {
        return gatherCurrentLast;
    }

    public void SetGatherCurrentLast(bool argValue)
    {
        gatherCurrentLast = argValue;
    }

    protected override void GatherIteratedObjects()
    {
        if (!gatherCurrentLast)
            base.GatherIteratedObjects();

        // A container that is not a library gets only the base gather.
        if (Container is Melnotro.Sch.Interfaces.Objects.ISchDataLibrary lib)
        {
            var objComponentList = lib.GetComponentList();
            for (int i = 0, iCount = objComponentList.Count(); i < iCount; ++i)
            {
                if (objComponentList.Get(i) is Melnotro.Sch.DataModel.Objects.SchDataComponent objComponent)
                {
                    if (FilterList.ObjectPassFilters(objComponent))
                    {
                        ProcessObject(objComponent, null);

                        // Components that pass get their contents gathered at sheet or container
                        // depth, and failing ones only at sheet depth. At first-level depth, for
                        // example, only the passing components themselves are added.
                        if (Depth == TLookupDepth.eLookupSheet || Depth == TLookupDepth.eLookupContainer)
                        {
                            objComponent.GetIteratedObjectList(this);
                        }
                    }
                    else if (Depth == TLookupDepth.eLookupSheet)
                    {
                        objComponent.GetIteratedObjectList(this);
                    }
                }
            }
        }

        if (gatherCurrentLast)
            base.GatherIteratedObjects();
    }
}
