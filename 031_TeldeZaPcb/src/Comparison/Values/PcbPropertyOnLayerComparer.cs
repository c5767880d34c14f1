/*
 * Compares a per-layer property of two primitives across every signal layer of a board. The
 * callback reads the value for each primitive on each layer. CanCompare lets subclasses skip
 * layers, and CompareValues lets them change the equality test. The first mismatching layer makes
 * the primitives unequal.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using Basic;
using RT_PCB;
using System;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Comparison.Values
{
    internal class PcbPropertyOnLayerComparer<T> : IEqualityComparer<IPCB_Primitive>
    {
        protected readonly IPcbComparisonContext Context;
        protected readonly Func<IPCB_Primitive, TV7_Layer, T> PropOnLayerCallback;

        public PcbPropertyOnLayerComparer(IPcbComparisonContext context, Func<IPCB_Primitive, TV7_Layer, T> propOnLayerCallback)
        {
            Context = context;
            PropOnLayerCallback = propOnLayerCallback;
        }
        protected virtual bool CanCompare(T value1, T value2)
        {
            return true;
        }

        protected virtual bool CompareValues(T value1, T value2)
        {
            return value1.Equals(value2);
        }

        public bool Equals(IPCB_Primitive prim1, IPCB_Primitive prim2)
        {
            // The board comes from prim2 and falls back to prim1. With no board there are no
            // layers to check, so the pair counts as equal.
            var board = prim2.GetState_Board() ?? prim1.GetState_Board();
            if (board == null)
            {
                return true;
            }

            // Only the layers that the signal-layer iterator yields are checked; values on other
            // layers never affect the result.
            var iterator = board.SignalLayerIterator();

            while (iterator.Next())
            {
                var layerIndex = iterator.LayerObject().V7_LayerID();
                var value1 = PropOnLayerCallback(prim1, layerIndex);
                var value2 = PropOnLayerCallback(prim2, layerIndex);

                // A layer that CanCompare rejects is skipped rather than failed, so subclasses can
                // ignore layers where neither side defines a value.
                if (CanCompare(value1, value2) && !CompareValues(value1, value2))
                {
                    return false;
                }
            }

            return true;
        }

        public int GetHashCode(IPCB_Primitive obj)
        {
            return obj.GetHashCode();
        }
    }
}
