/*
 * Adds helpers to the stackup data model. These are a recursive lookup of a branch's descendants,
 * a nested scope that gathers the stacks and layers whose derived data must be rebuilt, and a
 * private enum of merge kinds.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Data.Xml;
using Melnotro.Infrastructure.Transactions;
using Melnotro.LayerStackManager.Abstractions.Internal.Xml;
using Melnotro.LayerStackManager.Abstractions.Xml;
using Melnotro.LayerStackManager.Implementation.Xml;
using Melnotro.LayerStackManager.Scripting;
using Melnotro.MaterialLibrary.Abstractions.Internal;
using Melnotro.MaterialLibrary.Abstractions.Internal.Xml;
using Melnotro.LayerStackManager.Abstractions.TransmissionLines;
using System.ComponentModel.DataAnnotations;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Abstractions.DrillSpans;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

public partial class StackupDataModel
{
    /// <summary>
    /// Takes the direct children of the branch, then recurses into each of them; Union drops
    /// duplicates. For example, with A→B→C, GetChildren(A) gives [B, C].
    /// </summary>
    private List<Branch> GetChildren(IList<Branch> branches, Guid id)
        => branches.Where(x => x.ParentBranchId == id)
            .Union(branches
                .Where(x => x.ParentBranchId == id)
                .SelectMany(y => GetChildren(branches, y.Id)))
            .ToList();

    public sealed class UpdateLayerScope : NestedScope
    {
        /// <summary>
        /// These are sets, so a stack or layer added several times during one scope is queued only
        /// once.
        /// </summary>
        internal HashSet<LayerStack> StacksToRebuildInfo { get; } = [];
        internal HashSet<Layer> LayersToRebuildProperties { get; } = [];

        /// <summary>
        /// Internal, so scopes can only be created inside this assembly.
        /// </summary>
        internal UpdateLayerScope() { }

        /// <summary>
        /// The cast throws InvalidCastException if the outer scope is a different scope type; a
        /// null outer scope stays null.
        /// </summary>
        public new UpdateLayerScope OuterScope => (UpdateLayerScope)base.OuterScope;
    }

    private enum MergeKind
    {
        None,
        TopSideLayers,
        BottomSideLayers,
        Stacks,
        EnableLayers
    }
}
