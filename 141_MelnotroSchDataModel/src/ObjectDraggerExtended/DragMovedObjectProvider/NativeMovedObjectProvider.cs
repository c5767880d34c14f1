/*
 * Yields the objects a drag moves. When moveSelection is set, these are the selected objects among
 * the sheet-level spatial objects of the document, filtered lazily. Otherwise only the main object
 * is yielded.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Interfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragMovedObjectProvider;

public class NativeMovedObjectProvider : IMovedObjectProvider
{
    public IEnumerable<IGraphicalObject> MovedObjects(ISchDocument document, IGraphicalObject mainObject, bool moveSelection)
    {
        if (moveSelection)
        {
            foreach (var gr in document.GetObjects<IGraphicalObject>(RT_SchDataModel.TLookupDepth.eLookupSheet,
                         new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray)).Where(g => g.GetState_Selection()))
            {
                yield return gr;
            }

        }
        else
        {
            // The main object is yielded here whether or not it is selected.
            yield return mainObject;
        }
    }
}
