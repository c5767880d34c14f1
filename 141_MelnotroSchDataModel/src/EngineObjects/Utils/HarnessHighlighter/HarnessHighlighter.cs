/*
 * Recomputes which harness objects on a document's sheet are drawn highlighted. The first overload
 * turns off every highlighted harness object it meets and collects the selected, drawable harness
 * areas. It then highlights the objects whose unique ids those areas report as connected; where
 * the ids come from depends on whether the document's data is a harness library. The second
 * overload takes the ids directly and changes only objects whose state differs. Every state change
 * is followed by GraphicallyInvalidate so the object is redrawn.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessHighlighter;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessHighlighter;

public static class HarnessHighlighter
{
    public static void Refresh (ISchDocument document)
    {
        if (document == null)
        {
            return;
        }

        List<IHarnessAreaObject> selectedAreaObjects = new List<IHarnessAreaObject>();
        Dictionary<string, IHarnessHighlightObject> hightlightObjects = new Dictionary<string, IHarnessHighlightObject>();

        // Both passes walk sheet-level spatial objects. Case order matters: an area object that is
        // selected and drawable is taken as an area and never reaches the highlight case.
        SchIterator iter = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupSheet);
        iter.AddObjectIdFilter(RtSchematicExt.SpatialObjectsSet);
        foreach (IGraphicalObject graphicalObject in iter.GetObjects<IGraphicalObject>())
        {
            switch (graphicalObject)
            {
                case IHarnessAreaObject selectedObject when graphicalObject.GetState_Selection() && graphicalObject.GetState_EnableDraw():
                    selectedAreaObjects.Add(selectedObject);
                    break;
                case IHarnessHighlightObject hightlightObject:
                {
                    // Every highlight from the previous refresh is dropped in this pass, so an
                    // object that is no longer connected ends up unhighlighted. An object that
                    // stays connected is invalidated twice, once here and once when it is set
                    // again.
                    if (hightlightObject.IsHighlighted)
                    {
                        hightlightObject.IsHighlighted = false;
                        ((IGraphicalObject)hightlightObject).GraphicallyInvalidate();
                    }

                    // Keyed by unique id so each connected id from the second loop is matched with
                    // one lookup. Ids with no matching object on this sheet are ignored.
                    hightlightObjects.Add(graphicalObject.GetState_UniqueId(), hightlightObject);
                    break;
                }
            }
        }

        foreach (string objectUniqueId in HarnessHighlighter.GetConnectedObjectsIds(document, selectedAreaObjects))
        {
            if (hightlightObjects.TryGetValue(objectUniqueId, out IHarnessHighlightObject objectToHighlight))
            {
                objectToHighlight.IsHighlighted = true;
                ((IGraphicalObject)objectToHighlight).GraphicallyInvalidate();
            }
        }
    }

    /// <summary>
    /// Outside a harness library, each selected area supplies its own connected ids, concatenated
    /// in area order and possibly repeating. In a harness library the lookup is handed to
    /// HarnessHighlighterSurfaceObjects built on the library data. With no selected areas outside a
    /// library no ids are yielded, so nothing is highlighted.
    /// </summary>
    private static IEnumerable<string> GetConnectedObjectsIds (ISchDocument document, List<IHarnessAreaObject> areaObjects)
    {
        if (document.GetSchDataObject() is not ISchDataHarnessLibrary)
        {
            return areaObjects.SelectMany(areaObject => areaObject.ConnectedObjectsUniqueIds);
        }

        HarnessHighlighterSurfaceObjects surfaceObject = new HarnessHighlighterSurfaceObjects((ISchDataHarnessLibrary)document.GetSchDataObject());
        return surfaceObject.GetConnectedObjectsIds(areaObjects);
    }

    public static void Refresh (ISchDocument document, IReadOnlyList<string> objectsToHighlightUniqueIds)
    {
        if (document == null)
        {
            return;
        }

        SchIterator iter = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupSheet);
        iter.AddObjectIdFilter(RtSchematicExt.SpatialObjectsSet);
        foreach (IGraphicalObject graphicalObject in iter.GetObjects<IGraphicalObject>())
        {
            switch (graphicalObject)
            {
                case IHarnessHighlightObject hightlightObject:
                {
                    // Contains on the read-only list is a linear scan for each object, and an
                    // empty list turns every highlight off.
                    if (objectsToHighlightUniqueIds.Contains(graphicalObject.GetState_UniqueId()))
                    {
                        // Only objects whose flag changes are invalidated, so calling again with
                        // the same ids causes no redraws.
                        if (!hightlightObject.IsHighlighted)
                        {
                            hightlightObject.IsHighlighted = true;
                            graphicalObject.GraphicallyInvalidate();
                        }
                    }
                    else if (hightlightObject.IsHighlighted)
                    {
                        hightlightObject.IsHighlighted = false;
                        graphicalObject.GraphicallyInvalidate();
                    }

                    break;
                }
            }
        }
    }
}
