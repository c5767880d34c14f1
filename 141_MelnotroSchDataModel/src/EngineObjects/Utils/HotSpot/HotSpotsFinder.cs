/*
 * Decides, per kind of schematic object, which points and segments go into a HotSpotArray. Each
 * entry point first walks the object's first-level children and passes each one to the array's
 * matching AddObjectHotSpots variant, which re-enters the same method here, so a whole object tree
 * is processed recursively. It then adds the object's own points. AddObjectHotSpotsToArray holds
 * the per-type rules, and AddObjectHotSpotsToArray_OnlySelf computes a pin's far end. The filtered
 * variants walk children the same way but let only matching pins, entries or connectors
 * contribute.
 */
using SCHInterfaces;
using RT_SchDataModel;
using Rt_Schematic;

using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;


namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot
{
    public static class HotSpotsFinder
    {
        /// <summary>
        /// Objects of these kinds skip the child walk and only add their own points.
        /// </summary>
        static TObjectSet objectsThatIgnoreOwnedObjects = new TObjectSet(TObjectId.eBus, TObjectId.eWire);

        public static void AddObjectHotSpotsToArray(IGraphicalObject graphicalObject, HotSpotArray hotSpotArray)
        {
            if (graphicalObject == null)
                return;
            if (!graphicalObject.GetState_EnableAddToHotSpots())
                return;

            // Counts the children found by the walk; only the component branch reads it.
            var count = 0;

            if (!objectsThatIgnoreOwnedObjects.ContainsValue(graphicalObject.GetState_ObjectId()))
            {
                // Components contribute through their pins and parameters, other objects through
                // the spatial object set; selected children are skipped and only primitives of the
                // current part are taken.
                var findObjectSet = graphicalObject is SchComponent
                    ? new TObjectSet(TObjectId.ePin, TObjectId.eParameter)
                    : SchDataConsts.SpatialObjectSet;

                var iterator = new SchIterator(graphicalObject, TLookupDepth.eLookupFirstLevel, findObjectSet);
                iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eSelection,
                    SchDataIteratorFilterAbstract.BoolToInt(false)));
                iterator.AddFilter_CurrentPartPrimitives();
                foreach (var iteratorObject in iterator.GetObjects<IGraphicalObject>())
                {
                    hotSpotArray.AddObjectHotSpots(iteratorObject);
                    count++;
                }
            }

            // Type checks run in this order and each matching branch returns, so an object
            // matching several interfaces gets only the first branch's points.
            if (graphicalObject is IJunction)
            {
                // An unlocked junction adds nothing.
                if (((IJunction)graphicalObject).GetState_Locked())
                {
                    hotSpotArray.AddLocation(graphicalObject.GetState_Location(), graphicalObject);
                }
                return;
            }

            if (graphicalObject is IComplexText)
            {
                // Text is a hot spot only when it is not auto-positioned.
                if (!((IComplexText)graphicalObject).GetState_Autoposition())
                {
                    hotSpotArray.AddLocation(graphicalObject.GetState_Location(), graphicalObject);
                }
                return;
            }

            if (   graphicalObject is ISchNetLabel
                || graphicalObject is ISchPowerObject
                || graphicalObject is INoERC
                || graphicalObject is IParameterSet
                || graphicalObject is IBasicEntry
                || graphicalObject is ISchHarnessSplice
                || graphicalObject is ISchHarnessNoConnect
                || graphicalObject is ISchHarnessLayoutConnectionPoint)
            {
                hotSpotArray.AddLocation(graphicalObject.GetState_Location(), graphicalObject);
                return;
            }

            // A bus entry contributes both ends: its location and its corner.
            if (graphicalObject is IBusEntry busEntry)
            {
                hotSpotArray.AddLocation(busEntry.GetState_Location(), busEntry);
                hotSpotArray.AddLocation(busEntry.GetState_Corner(), busEntry);
                return;
            }

            if (graphicalObject is ISchPin)
            {
                // A pin's point is its far end, not its location.
                AddObjectHotSpotsToArray_OnlySelf(graphicalObject, hotSpotArray);
                return;
            }

            // A port adds its location and a second point one width further along its axis, e.g. a
            // horizontal port at (100,40) of width 50 adds (100,40) and (150,40).
            if (graphicalObject is ISchPort nts)
            {
                var l = nts.GetState_Location();
                hotSpotArray.AddLocation(graphicalObject.GetState_Location(), graphicalObject);
                if (nts.IsVertical())
                {
                    l.Y += nts.GetState_Width();
                }
                else
                {
                    l.X += nts.GetState_Width();
                }
                hotSpotArray.AddLocation(l, graphicalObject);
                return;
            }

            if (graphicalObject is IWire w)
            {
                bool altKeyDown = DXP.RtUtils.AltKeyDown;
                // While the wire's end point is being edited in a document, outside a container,
                // with more than one vertex and Alt not held, the vertex count is raised by one so
                // both loops also take vertex count+1. It is lowered again before returning, and
                // the two changes must stay paired.
                var needCompensation = w.GetOwnerDocumentExt() != null && !w.GetState_IsInContainer() &&
                    w.GetState_EditingEndPoint() && w.GetState_VerticesCount() > 1 && !altKeyDown;

                if (needCompensation)
                {
                    w.SetState_VerticesCount(w.GetState_VerticesCount() + 1);
                }

                var verticesCount = w.GetState_VerticesCount();
                for (var i = 1; i <= verticesCount; i++)
                {
                    hotSpotArray.AddLocation(w.GetState_Vertex(i), w);
                }

                // Each consecutive pair with distinct ends becomes a segment; AddLine keeps only
                // the axis-aligned ones.
                for (var i = 1; i < verticesCount; i++)
                {
                    var v1 = w.GetState_Vertex(i);
                    var v2 = w.GetState_Vertex(i + 1);

                    if (!GeometryUtils.LocationsEqual(v1, v2))
                    {
                        hotSpotArray.AddLine(v1, v2, w);
                    }
                }

                if (needCompensation)
                {
                    w.SetState_VerticesCount(w.GetState_VerticesCount() - 1);
                }
                return;
            }

            if (graphicalObject is ISchHarnessConnector connector)
            {
                // The master entry location is added with no owner object.
                hotSpotArray.AddSingleLocation(connector.GetState_MasterEntryLocation());
                return;
            }

            if (graphicalObject is ISchComponent c)
            {
                // A component adds its own location only when the walk found no pins or
                // parameters.
                if (count == 0)
                {
                    hotSpotArray.AddLocation(c.GetState_Location(), c);
                }
                return;
            }

            if (graphicalObject is ICommentThread ct)
            {
                hotSpotArray.AddLocation(ct.GetState_Location(), ct);
                return;
            }

            if (graphicalObject is ISchHarnessShield shield)
            {
                // A shield adds its pin location only in the round style and not while it is being
                // placed.
                if (!shield.GetState_InPlacementMode())
                {
                    var shieldStyle = shield.GetState_Style();
                    if (shieldStyle == THarnessShieldStyle.eRound)
                    {
                        hotSpotArray.AddLocation(shield.GetState_ShieldPinLocation(), shield);
                    }
                }
            }
        }

        /// <summary>
        /// Walks first-level unselected sheet entries and pins, recursing in the same mode, without
        /// the current-part filter the other walks apply. Only pins add a point themselves, their
        /// far end, so sheet entries contribute only through children of those two kinds.
        /// </summary>
        public static void AddObjectHotSpotsToArray_OnlyElectrical(IGraphicalObject graphicalObject, HotSpotArray hotSpotArray)
        {
            if (graphicalObject == null)
                return;
            if (!graphicalObject.GetState_EnableAddToHotSpots())
                return;

            var iterator = new SchIterator(graphicalObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(TObjectId.eSheetEntry, TObjectId.ePin));
            iterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eSelection,
                SchDataIteratorFilterAbstract.BoolToInt(false)));

            foreach (var iteratorObject in iterator.GetObjects<IGraphicalObject>())
            {
                hotSpotArray.AddObjectHotSpots_OnlyElectrical(iteratorObject);
            }

            if (graphicalObject is ISchPin)
            {
                AddObjectHotSpotsToArray_OnlySelf(graphicalObject, hotSpotArray);
            }
        }

        /// <summary>
        /// Adds a pin's far end, offset from its location by the pin length along its orientation:
        /// 0 (the default case) +X, 90 +Y, 180 -X, 270 -Y. For example a pin at (100,200) of length
        /// 30 rotated 90 gives (100,230). Non-pins and pins with hot spots disabled add nothing.
        /// </summary>
        public static void AddObjectHotSpotsToArray_OnlySelf(IGraphicalObject graphicalObject, HotSpotArray hotSpotArray)
        {
            if (graphicalObject is not ISchPin nts)
                return;

            if (!graphicalObject.GetState_EnableAddToHotSpots())
                return;

            rt_basic.TLocation l;

            switch (nts.GetState_Orientation())
            {
                case TRotationBy90.eRotate180:
                    {
                        l.X = nts.GetState_Location().X - nts.GetState_PinLength();
                        l.Y = nts.GetState_Location().Y;
                        break;
                    }
                case TRotationBy90.eRotate90:
                    {
                        l.X = nts.GetState_Location().X;
                        l.Y = nts.GetState_Location().Y + nts.GetState_PinLength();
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        l.X = nts.GetState_Location().X;
                        l.Y = nts.GetState_Location().Y - nts.GetState_PinLength();
                        break;
                    }
                default:
                    {
                        l.X = nts.GetState_Location().X + nts.GetState_PinLength();
                        l.Y = nts.GetState_Location().Y;
                        break;
                    }
            }

            hotSpotArray.AddLocation(l, nts);
        }

        /// <summary>
        /// Walks first-level spatial children recursively in the same mode, with selected ones
        /// included. Then it sends the object through the full rules only if it is a non-bus pin,
        /// or an entry that is neither a bus sheet entry nor a harness object; no other kind adds
        /// points of its own.
        /// </summary>
        public static void AddObjectHotSpotsToArray_NoBusObject(IGraphicalObject graphicalObject, HotSpotArray hotSpotArray)
        {
            if (graphicalObject == null)
                return;
            if (!graphicalObject.GetState_EnableAddToHotSpots())
                return;

            var iterator = new SchIterator(graphicalObject, TLookupDepth.eLookupFirstLevel, SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            foreach (var iteratorObject in iterator.GetObjects<IGraphicalObject>())
            {
                hotSpotArray.AddObjectHotSpots_NoBusObject(iteratorObject);
            }

            if (graphicalObject is ISchPin nts)
            {
                if (!nts.IsBusPin())
                    AddObjectHotSpotsToArray(graphicalObject, hotSpotArray);
            }
            else if (graphicalObject is IBasicEntry entry && !entry.IsBusSheetEntry() && !entry.GetState_IsHarnessObject())
            {
                AddObjectHotSpotsToArray(graphicalObject, hotSpotArray);
            }
        }

        /// <summary>
        /// Mirror of the no-bus walk: only bus pins and bus sheet entries that are not harness
        /// objects reach the full rules.
        /// </summary>
        public static void AddObjectHotSpotsToArray_OnlyBusObject(IGraphicalObject graphicalObject, HotSpotArray hotSpotArray)
        {
            if (graphicalObject == null)
                return;
            if (!graphicalObject.GetState_EnableAddToHotSpots())
                return;

            var iterator = new SchIterator(graphicalObject, TLookupDepth.eLookupFirstLevel, SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            foreach (var iteratorObject in iterator.GetObjects<IGraphicalObject>())
            {
                hotSpotArray.AddObjectHotSpots_OnlyBusObject(iteratorObject);
            }

            if (graphicalObject is ISchPin nts)
            {
                if (nts.IsBusPin())
                    AddObjectHotSpotsToArray(graphicalObject, hotSpotArray);
            }
            else if (graphicalObject is IBasicEntry entry && entry.IsBusSheetEntry() && !entry.GetState_IsHarnessObject())
            {
                AddObjectHotSpotsToArray(graphicalObject, hotSpotArray);
            }
        }

        /// <summary>
        /// Same walk; only entries that are harness objects but not bus sheet entries get the full
        /// rules, and a harness connector adds its master entry location without an owner.
        /// </summary>
        public static void AddObjectHotSpotsToArray_OnlyHarnessObject(IGraphicalObject graphicalObject, HotSpotArray hotSpotArray)
        {
            if (graphicalObject == null)
                return;
            if (!graphicalObject.GetState_EnableAddToHotSpots())
                return;

            var iterator = new SchIterator(graphicalObject, TLookupDepth.eLookupFirstLevel, SchDataConsts.SpatialObjectSet);
            iterator.AddFilter_CurrentPartPrimitives();
            foreach (var iteratorObject in iterator.GetObjects<IGraphicalObject>())
            {
                hotSpotArray.AddObjectHotSpots_OnlyHarnessObject(iteratorObject);
            }

            if (graphicalObject is IBasicEntry entry)
            {
                if (!entry.IsBusSheetEntry() && entry.GetState_IsHarnessObject())
                    AddObjectHotSpotsToArray(graphicalObject, hotSpotArray);
                return;
            }

            if (graphicalObject is ISchHarnessConnector connector)
            {
                hotSpotArray.AddSingleLocation(connector.GetState_MasterEntryLocation());
            }
        }
    }
}
