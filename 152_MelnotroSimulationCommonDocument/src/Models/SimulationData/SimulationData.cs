using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using RT_Workspace;

namespace Melnotro.Simulation.Common.DocumentViews.Models.SimulationData
{
    /// <summary>
    /// Stores simulation data to compare it with another simulation data to determine if any simulation parameters have been changed.
    /// </summary>
    public class SimulationData
    {
        private readonly RT_Workspace.IDocument document;
        
        private readonly Dictionary<int, string> nets;

        private int? netCount;
        private string totalNsxText;
        
        public SimulationData(RT_Workspace.IDocument document)
        {
            this.document = document;
            nets = new Dictionary<int, string>();
            
            // Variant, components, nets and the text are captured at construction.
            CurrentProjectVariant = IsValid ? GetCurrentProjectVariant() : null;
            Components = IsValid ? GetComponents().ToList() : new List<ComponentInfo>();
            if (IsValid)
            {
                for (var i = 0; i < NetCount; i++)
                {
                    GetNet(i);
                }

                totalNsxText = DocumentHelper.GetTotalNsxText(document);
            }
        }
        
        private bool IsValid => document != null;
        
        private IProjectVariant CurrentProjectVariant { get; }
        
        private IProjectVariant GetCurrentProjectVariant()
        {
            return document.DM_Project()?.DM_CurrentProjectVariant();
        }

        private List<ComponentInfo> Components { get; }
        
        private IEnumerable<ComponentInfo> GetComponents()
        {
            // Component order from the helper decides the pairing in CheckComponents.
            var components = DocumentHelper.GetComponents(document, false);
            return components.Select(x => new ComponentInfo(x, CurrentProjectVariant));
        }
        
        /// <summary>
        /// Net names are read and cached at construction, so a snapshot kept as the last one reports values
        /// from when it was created.
        /// </summary>
        private int? NetCount => netCount ?? (netCount = document.DM_NetCount());

        private string GetNet(int index)
        {
            if (nets.TryGetValue(index, out var value))
            {
                return value;
            }

            // A null net is stored as an empty string.
            value = document.DM_Nets(index)?.DM_FullNetName() ?? string.Empty;
            nets.Add(index, value);

            return value;
        }
        
        private string TotalNsxText => totalNsxText ?? (totalNsxText = DocumentHelper.GetTotalNsxText(document));
        
        #region IEquatable
        
        /// <summary>
        /// Determines whether the specified simulation data have the same parameters.
        /// </summary>
        /// <param name="other">The simulation data to compare with.</param>
        /// <returns>True if the specified simulation data have the same parameters; otherwise, false.</returns>
        public bool Equals(SimulationData other) =>
            CheckIsValid(other) &&
            CheckActiveProjectVariant(other) &&
            CheckComponentCount(other) &&
            CheckNetCount(other) &&
            CheckNetNames(other) &&
            CheckComponents(other) &&
            CheckTotalNsxText(other);

        /// <summary>
        /// A null previous snapshot counts as changed, so the first call always reports a change.
        /// </summary>
        private bool CheckIsValid(SimulationData other) => other != null && IsValid && other.IsValid;
        
        /// <summary>
        /// Variants are compared by reference, so switching variant counts as a change.
        /// </summary>
        private bool CheckActiveProjectVariant(SimulationData other) => CurrentProjectVariant == other.CurrentProjectVariant;
        
        private bool CheckComponentCount(SimulationData other) => Components.Count == other.Components.Count;
        
        private bool CheckNetCount(SimulationData other) => NetCount == other.NetCount;

        /// <summary>
        /// Checks net names.
        /// </summary>
        /// <remarks>
        /// Also helps to determine whether component parameters are changed.
        /// </remarks>
        /// <param name="other">The simulation data to compare with.</param>
        /// <returns>True if net names are same; otherwise, false.</returns>
        private bool CheckNetNames(SimulationData other)
        {
            for (var i = 0; i < NetCount; i++)
            {
                var currentNetName = GetNet(i);
                var oterNetName = other.GetNet(i);
                if (!string.Equals(currentNetName, oterNetName, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }
        
        private bool CheckComponents(SimulationData other)
        {
            for (var i = 0; i < Components.Count; i++)
            {
                var currentComponent = Components[i];
                var otherComponent = other.Components[i];
                if (!currentComponent.Equals(otherComponent))
                {
                    return false;
                }
            }

            return true;
        }
        
        private bool CheckTotalNsxText(SimulationData other) => string.Equals(TotalNsxText, other.TotalNsxText, StringComparison.OrdinalIgnoreCase);

        #endregion
    }
}
