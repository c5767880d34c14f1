/*
 * Holds a snapshot of one probe's display state: its used flag, colour, custom name, plotted
 * expression and probe type. The state is read from a ProbeSource and its matching ISimProbe.
 * Equality and hashing use only the unique id, so LINQ set operations pair up snapshots of the
 * same probe taken at different times. HasChanges compares the display fields themselves.
 */
using System;
using Rt_AdvSim;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    public class InteractiveProbeData : IEquatable<InteractiveProbeData>
    {
        private readonly string uniqueId;

        public InteractiveProbeData(ProbeSource probe, ISimProbe simProbe)
        {
            Used = probe.Used;
            Color = probe.Color;
            CustomName = probe.CustomName;
            Expression = GetProbeExpression(simProbe);
            // Without a sim probe, the type falls back to voltage and the expression stays empty.
            Type = simProbe?.GetProbeProbeType() ?? TSimProbeType.ET_SIM_PW_PROBE_TYPE_V;
            uniqueId = probe.UniqueId;
        }

        public bool Used { get; private set; }
        public uint Color { get; private set; }
        public string CustomName { get; private set; }
        public string Expression { get; private set; }
        public TSimProbeType Type { get; private set; }

        public bool IsSameProbe(InteractiveProbeData other)
        {
            return Equals(other);
        }

        /// <summary>
        /// Type is compared as well, since a type change need not alter the expression.
        /// </summary>
        public bool HasChanges(InteractiveProbeData other)
        {
            return Used != other.Used
                || Color != other.Color
                || CustomName != other.CustomName
                || Expression != other.Expression
                || Type != other.Type;
        }

        /// <summary>
        /// Copies every field except the unique id, so the target keeps its identity in any list
        /// while taking on the new state.
        /// </summary>
        public void CopyTo(InteractiveProbeData other)
        {
            other.Used = Used;
            other.Color = Color;
            other.CustomName = CustomName;
            other.Expression = Expression;
            other.Type = Type;
        }

        public bool Equals(InteractiveProbeData other)
        {
            return uniqueId == other?.uniqueId;
        }

        public override int GetHashCode()
        {
            return uniqueId.GetHashCode();
        }

        /// <summary>
        /// A voltage probe named OUT gives "V(OUT)". Every other type uses the bare probe name.
        /// </summary>
        private string GetProbeExpression(ISimProbe probe)
        {
            if (probe == null)
                return string.Empty;

            string probeName = probe.GetProbeName();
            if (probe.GetProbeProbeType() == TSimProbeType.ET_SIM_PW_PROBE_TYPE_V)
                return "V(" + probeName + ")";
            else
                return probeName;
        }
    }
}
