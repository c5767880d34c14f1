/*
 * Extension helpers over the PCB board API that expose components, selections, nets, reuse blocks
 * and polygon segments as sequences. Most enumeration goes through GetPrimitives. It builds an
 * iterator suited to the parent object's type and filters it by a layer set and an object-type
 * set. It then yields each primitive lazily and destroys the iterator in a finally block.
 * CreateIterator and Destroy dispatch on the same object types, so each iterator is handed back to
 * the kind of parent that created it; unlisted types raise NotImplementedException.
 */
using PCBInterfaces;
using PCB;
using RT_ClientServerInterface;
using Rt_UnifiedDataModel;
using RT_Workspace;
using RT_SafeInterfaceList;
using RT_PrimitiveContainerQueryTypes;
using RT_PCB;
using Melnotro.Dxp.Interfaces;
using RT_PCBPrimitives;
using RT_PrimitiveContainerQueryOptions;
using RT_UnifiedDataModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using TObjectSet = RT_PCB.TObjectSet;

namespace Melnotro.DesignReuse.ServerModule.Helpers
{
    public static class PcbHelper
    {
        public static IEnumerable<IPCB_FullComponent> GetComponents(this IPCBDocumentInterface pcbDocument)
        {
            // The cast throws when the document's board does not implement IPCB_BoardEx.
            var board = (IPCB_BoardEx)pcbDocument.GetIBoard();
            var components = board.GetState_FullComponents().GetComponentsForAllVariants();
            // The count is read once, at the start of enumeration.
            for (int count = components.GetCount(), i = 0; i < count; i++)
            {
                yield return components.GetItem(i);
            }
        }

        public static string GetComponentIdName(this IPCB_FullComponent component)
        {
            var id = component.GetComponentID();
            // Null or empty ids are returned as they are.
            if (!string.IsNullOrEmpty(id))
            {
                // Keeps only the part after the last directory separator, so A\B\C gives C, and an
                // id without separators is returned whole.
                return Path.GetFileName(id);
            }
            return id;
        }

        public static IEnumerable<IPCB_Primitive> GetSelection(this IPCB_Board board)
        {
            // SelectedObjectsCount is read once, so the count is fixed when enumeration begins.
            for (int count = board.SelectedObjectsCount(), i = 0; i < count; i++)
            {
                yield return board.GetState_SelectecObject(i);
            }
        }

        public static void SetSelection(this IPCB_Board board, IEnumerable<IPCB_Primitive> primitives)
        {
            // EndUpdate runs in finally even if enumerating primitives throws, which leaves
            // whatever was added so far selected.
            board.SelectedObjects_BeginUpdate();
            try
            {
                board.SelectedObjects_Clear();
                // primitives is enumerated only after the clear, so a lazy sequence taken from
                // this board's own selection must be materialized before the call.
                primitives.ForEach(board.SelectedObjects_Add);
            }
            finally
            {
                board.SelectedObjects_EndUpdate();
            }
        }

        #region Iterator
        public static IEnumerable<IPCB_Primitive> GetPrimitives(this IPCB_Primitive parentObject, TObjectId[] objectIds, V7_Layer layer)
        {
            // In this iterator block the native iterator is created on the first MoveNext, so a
            // NotImplementedException for an unsupported parent surfaces then, not at the call.
            var iterator = CreateIterator(parentObject, objectIds, layer);
            try
            {
                for (var o = iterator.FirstPCBObject(); o != null; o = iterator.NextPCBObject())
                {
                    yield return o;
                }
            }
            finally
            {
                // Runs when enumeration finishes or the enumerator is disposed, including on an
                // early break out of foreach; callers must dispose the enumerator for this to run.
                iterator.Destroy(parentObject);
            }
        }

        public static IEnumerable<IPCB_Net> GetNets(this IPCB_Board board)
        {
            // Filters on net objects across all layers; Cast throws InvalidCastException if a
            // returned primitive is not an IPCB_Net.
            return board.GetPrimitives(new[] { TObjectId.eNetObject }, V7_Layer.AllLayers()).Cast<IPCB_Net>();
        }

        public static IEnumerable<IPCB_ReuseBlock> GetReuseBlocks(this IPCB_Board board)
        {
            // The union manager is reached through IPCB_Board2, and the cast throws for a board
            // that lacks it.
            var board2 = (IPCB_Board2)board;
            for (int count = board2.UnionManager_ItemsCount(), i = 0; i < count; i++)
            {
                // Other union-manager items are skipped; only reuse blocks are yielded.
                if (board2.UnionManager_GetItem(i) is IPCB_ReuseBlock reuseBlock)
                {
                    yield return reuseBlock;
                }
            }
        }

        /// <summary>
        /// Builds a fresh layer set holding each partition converted through V7_Layer; an empty
        /// array gives an empty set.
        /// </summary>
        private static IPCB_LayerSet Factory(this IPCB_LayerSetUtils layerSetUtils, TLayerPartition[] layers)
        {
            var layerSet = layerSetUtils.CreateLayerSet();
            foreach (var layer in layers)
            {
                layerSet.Include(new V7_Layer(layer).Data);
            }
            return layerSet;
        }

        private static TObjectSet ToObjectSet(params TObjectId[] objectIds)
        {
            // No ids, or the single id eNoObject, mean no type restriction.
            if (objectIds.Length == 0 || (objectIds.Length == 1 && objectIds[0] == TObjectId.eNoObject))
            {
                // Substitutes every TObjectId member whose numeric value lies from 1 to 22
                // inclusive. For example, ToObjectSet() and ToObjectSet(eNoObject) both give that
                // same set, while ToObjectSet(eNetObject) gives just the net type.
                return new TObjectSet(((TObjectId[])Enum.GetValues(typeof(TObjectId))).Where(m => (uint)m >= 1u && !((uint)m > 22u)).ToArray());
            }
            return new TObjectSet(objectIds);
        }

        private static IPCB_AbstractIterator CreateIterator(this IPCB_Primitive parentObject)
        {
            // Each group-capable parent creates its own group iterator; the board is handled in
            // default, and its iterator is set to process all objects.
            var type = parentObject.GetState_ObjectID();
            switch (type)
            {
                case TObjectId.eComponentObject:
                    return ((IPCB_Component)parentObject).GroupIterator_Create();
                case TObjectId.eNetObject:
                    return ((IPCB_Net)parentObject).GroupIterator_Create();
                case TObjectId.ePolyObject:
                    return ((IPCB_Polygon)parentObject).GroupIterator_Create();
                case TObjectId.eSplitPlaneObject:
                    return ((IPCB_SplitPlane)parentObject).GroupIterator_Create();
                case TObjectId.eDimensionObject:
                    return ((IPCB_Dimension)parentObject).GroupIterator_Create();
                // Regions and component bodies fall through to the exception, like any type not
                // listed.
                case TObjectId.eRegionObject:
                case TObjectId.eComponentBodyObject:
                    break;
                default:
                    if (type == TObjectId.eBoardObject)
                    {
                        var iterator = ((IPCB_Board)parentObject).BoardIterator_Create();
                        iterator.AddFilter_Method(TIterationMethod.eProcessAll);
                        return iterator;
                    }
                    break;
            }
            throw new NotImplementedException($"Failed to create Iterator for object {parentObject.GetState_ObjectID()}");
        }

        private static IPCB_AbstractIterator CreateIterator(this IPCB_Primitive parentObject, TObjectId[] objectIds, V7_Layer layer)
        {
            var layerSetUtils = PCB.GlobalVars.PCBServer.LayerSet();
            // A layer with no V6 equivalent selects every V7 layer; any other layer builds the set
            // from that layer's own data.
            var layers = V7_Layer.V7ToV6(layer.Data) == TV6_Layer.eNoLayer
                ? layerSetUtils.Factory(RT_PCB.Consts.V7_AllLayers)
                : layerSetUtils.Factory(layer.Data);

            // Throws NotImplementedException for parents without an iterator; the layer and object
            // filters are added only after creation succeeds.
            var iterator = parentObject.CreateIterator();
            iterator.AddFilter_LayerSet(layers);
            iterator.AddFilter_ObjectSet(ToObjectSet(objectIds));
            return iterator;
        }

        private static void Destroy(this IPCB_AbstractIterator iterator, IPCB_Primitive parentObject)
        {
            // Mirrors CreateIterator: the iterator is cast back to the group or board iterator
            // that this parent type created and passed by ref to that parent's destroy method.
            var type = parentObject.GetState_ObjectID();
            switch (type)
            {
                case TObjectId.eComponentObject:
                    {
                        {
                            var i = (IPCB_GroupIterator)iterator;
                            ((IPCB_Component)parentObject).GroupIterator_Destroy(ref i);
                            return;
                        }
                    }
                case TObjectId.eNetObject:
                    {
                        {
                            var i = (IPCB_GroupIterator)iterator;
                            ((IPCB_Net)parentObject).GroupIterator_Destroy(ref i);
                            return;
                        }
                    }
                case TObjectId.ePolyObject:
                    {
                        {
                            var i = (IPCB_GroupIterator)iterator;
                            ((IPCB_Polygon)parentObject).GroupIterator_Destroy(ref i);
                            return;
                        }
                    }
                case TObjectId.eSplitPlaneObject:
                    {
                        {
                            var i = (IPCB_GroupIterator)iterator;
                            ((IPCB_SplitPlane)parentObject).GroupIterator_Destroy(ref i);
                            return;
                        }
                    }
                case TObjectId.eDimensionObject:
                    {
                        {
                            var i = (IPCB_GroupIterator)iterator;
                            ((IPCB_Dimension)parentObject).GroupIterator_Destroy(ref i);
                            return;
                        }
                    }
                // Types that CreateIterator rejects also end in the exception here.
                case TObjectId.eRegionObject:
                case TObjectId.eComponentBodyObject:
                    break;
                default:
                    if (type == TObjectId.eBoardObject)
                    {
                        {
                            var i = (IPCB_BoardIterator)iterator;
                            ((IPCB_Board)parentObject).BoardIterator_Destroy(ref i);
                            return;
                        }
                    }
                    break;
            }
            throw new NotImplementedException($"Failed to destroy Iterator for object {parentObject.GetState_ObjectID()}");
        }
        #endregion

        #region TPolygon

        #region TPolySegment

        public static IEnumerable<TPolySegment> GetSegments(this IPCB_Polygon polygon)
        {
            // One segment is read per point, at indexes 0 through count minus one.
            for (int count = polygon.GetState_PointCount(), i = 0; i < count; i++)
            {
                yield return polygon.GetState_Segments(i);
            }
        }
        #endregion
        #endregion
    }
}
