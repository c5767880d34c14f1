/*
 * Signal context for a wide signal. It holds width, offset, bus kind and prefix, reports eWide,
 * and collects sub-signal ids in insertion order without duplicates.
 */
using System.Collections.Generic;
using Rt_Util;

namespace Melnotro.Sch.SignalCreator.Model
{
    public class WideSignalContext : SignalContext
    {
        public int Width { get; }
        public int Offset { get; }

        public TBusKind Kind { get; }

        public string Prefix { get; }

        public IReadOnlyList<Layer3Id> SubSignalsIds => subSignalsIds;

        private readonly List<Layer3Id> subSignalsIds = new List<Layer3Id>();

        public WideSignalContext(int width, int offset, TBusKind kind, string prefix)
        {
            Width = width;
            Offset = offset;
            Kind = kind;
            Prefix = prefix;
        }

        public override SignalType GetSignalType() => SignalType.eWide;

        /// <summary>
        /// Contains is a linear scan that uses Layer3Id equality, so adding n ids costs up to n²
        /// comparisons.
        /// </summary>
        public void AddSubSignalId(Layer3Id newSubSignalId)
        {
            if (!subSignalsIds.Contains(newSubSignalId))
            {
                subSignalsIds.Add(newSubSignalId);
            }
        }

        /// <summary>
        /// Each id goes through AddSubSignalId, so duplicates inside the input are skipped too. For
        /// example, adding [a, b, a] to [b] gives [b, a].
        /// </summary>
        public void AddSubSignalsIds(IReadOnlyList<Layer3Id> newSubSignalsIds)
        {
            int count = newSubSignalsIds.Count;
            for (int i = 0; i < count; i++)
            {
                AddSubSignalId(newSubSignalsIds[i]);
            }
        }
    }
}
