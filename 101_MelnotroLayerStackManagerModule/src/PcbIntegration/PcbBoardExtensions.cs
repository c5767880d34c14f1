/*
 * Extension methods that expose PCB board iterators and layer stacks as IEnumerable sequences and
 * filter the results with LINQ. The primitive enumerators are lazy: the native iterator is created
 * on the first MoveNext and destroyed in a finally block when enumeration finishes or the
 * enumerator is disposed. Callers should therefore enumerate with foreach or dispose the
 * enumerator.
 */
using System.Collections.Generic;
using System.Linq;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{

    static class PcbBoardExtensions
    {
        /// <summary>
        /// A null objectSet admits every object kind, and a null layerSet admits every layer.
        /// </summary>
        internal static IEnumerable<IPCB_Primitive> GetPrimitives(
            this IPCB_Board pcbBoard,
            TObjectSet? objectSet = null,
            IPCB_LayerSet layerSet = null)
        {
            IPCB_BoardIterator pcbBoardIterator = pcbBoard.BoardIterator_Create();
            try
            {
                if (objectSet.HasValue)
                {
                    pcbBoardIterator.AddFilter_ObjectSet(objectSet.Value);
                }
                else
                {
                    pcbBoardIterator.SetState_FilterAll();
                }

                if (layerSet == null)
                {
                    pcbBoardIterator.AddFilter_AllLayers();
                }
                else
                {
                    pcbBoardIterator.AddFilter_LayerSet(layerSet);
                }

                for (IPCB_Primitive primitive = pcbBoardIterator.FirstPCBObject();
                    primitive != null;
                    primitive = pcbBoardIterator.NextPCBObject())
                {
                    yield return primitive;
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref pcbBoardIterator);
            }
        }

        internal static IEnumerable<T> GetMasterStackLayers<T>(this IPCB_Board pcbBoard) where T : class, IPCB_LayerObject
        {
            return pcbBoard.GetState_MasterStack().Iterator().GetLayers<T>();
        }

        /// <summary>
        /// SetBeforeFirst rewinds the iterator, so each enumeration starts from the first layer;
        /// layer objects that are not T are skipped.
        /// </summary>
        internal static IEnumerable<T> GetLayers<T>(this IPCB_LayerObjectIterator pcbLayerIterator) where T : class, IPCB_LayerObject
        {
            pcbLayerIterator.SetBeforeFirst();
            while (pcbLayerIterator.Next())
            {
                var layer = pcbLayerIterator.LayerObject() as T;
                if (layer != null)
                    yield return layer;
            }
        }

        /// <summary>
        /// Walks the stack and returns the first layer whose V7 id number equals layerId, or null
        /// when none does.
        /// </summary>
        internal static IPCB_LayerObject FindLayerInStackById(this IPCB_LayerStackBase stack, uint layerId)
        {
            IPCB_LayerObjectIterator iterator = stack.Iterator();
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                var layer = iterator.LayerObject();
                if (layer.V7_LayerID().ID == layerId)
                    return layer;
            }

            return null;
        }

        /// <summary>
        /// Follows the same lazy pattern as GetPrimitives but iterates the board outline's group.
        /// It always takes every object kind and narrows by layer only when layerSet is given.
        /// </summary>
        internal static IEnumerable<IPCB_Primitive> GetPullbackPrimitives(this IPCB_BoardOutline boardOutline, IPCB_LayerSet layerSet)
        {
            IPCB_GroupIterator iterator = boardOutline.GroupIterator_Create();
            try
            {
                iterator.AddFilter_AllObjects();

                if (layerSet == null)
                {
                    iterator.AddFilter_AllLayers();
                }
                else
                {
                    iterator.AddFilter_LayerSet(layerSet);
                }

                var primitive = iterator.FirstPCBObject();
                while (primitive != null)
                {
                    yield return primitive;
                    primitive = iterator.NextPCBObject();
                }
            }
            finally
            {
                boardOutline.GroupIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Deferred filter; layer.V7_LayerID() is evaluated again for each primitive tested.
        /// </summary>
        internal static IEnumerable<IPCB_Primitive> OnLayer(this IEnumerable<IPCB_Primitive> source, IPCB_LayerObject layer)
        {
            return source.Where(primitive => primitive.GetState_V7Layer().Equals(layer.V7_LayerID()));
        }

        /// <summary>
        /// Deferred like OnLayer; nothing is read from the board until the result is enumerated.
        /// </summary>
        internal static IEnumerable<IPCB_Primitive> OfObjectId(this IEnumerable<IPCB_Primitive> source, TObjectId objectId)
        {
            return source.Where(primitive => primitive.GetState_ObjectID() == objectId);
        }
    }
}
