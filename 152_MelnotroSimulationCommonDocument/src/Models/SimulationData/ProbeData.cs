using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Helpers;

namespace Melnotro.Simulation.Common.DocumentViews.Models.SimulationData
{
    /// <summary>
    /// Stores probes information to compare it with another component to determine if any probe has been changed.
    /// </summary>
    public class ProbeData
    {
        private readonly RT_Workspace.IDocument document;
        
        public ProbeData(RT_Workspace.IDocument document)
        {
            this.document = document;
            // Probes are captured once at construction; later schematic edits need a new instance.
            Probes = IsValid ? GetNets().SelectMany(GetProbes).ToList() : new List<ProbeInfo>();
        }
        
        private bool IsValid => document != null;
        
        public List<ProbeInfo> Probes { get; }
        
        private IEnumerable<RT_Workspace.INet> GetNets()
        {
            var netCount = document.DM_NetCount();
            for (var i = 0; i < netCount; i++)
            {
                var net = document.DM_Nets(i);
                if (net != null)
                {
                    yield return net;
                }
            }
        }

        private IEnumerable<ProbeInfo> GetProbes(RT_Workspace.INet net)
        {
            var directiveCount = net.DM_DirectiveCount();
            for (var i = 0; i < directiveCount; i++)
            {
                var probe = net.DM_Directives(i);
                // Only directives carrying a SimulationProbe parameter count as probes.
                if (probe?.DM_GetParameterByName("SimulationProbe") != null)
                {
                    yield return new ProbeInfo(probe);
                }
            }
        }
        
        #region IEquatable

        /// <summary>
        /// Determines whether the specified probes are the same as probes on the schematic..
        /// </summary>
        /// <param name="other">The probes to compare with.</param>
        /// <returns>True if the probes are the same; otherwise, false.</returns>
        public bool Equals(ProbeData other) =>
            CheckIsValid(other) &&
            CheckProbeCount(other) &&
            CheckProbes(other);
        
        /// <summary>
        /// A null or invalid previous snapshot always counts as changed.
        /// </summary>
        private bool CheckIsValid(ProbeData other) => other != null && IsValid && other.IsValid;
        
        private bool CheckProbeCount(ProbeData other) => Probes.Count == other.Probes.Count;
        
        private bool CheckProbes(ProbeData other)
        {
            for (var i = 0; i < Probes.Count; i++)
            {
                var currentProbe = Probes[i];
                var otherProbe = other.Probes[i];
                if (!currentProbe.Equals(otherProbe))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
