/*
 * Copies a physical document adapter under a new Layer3Id and serves components and nets, both by
 * index and by count, from the override lists given to the constructor rather than from the
 * wrapped document. Members not overridden here come from the base class. Indexes go straight to
 * those lists, so valid indexes run from zero to the matching count minus one.
 */
using System.Collections.Generic;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ECOCopies
{
    public class DocumentPhysicalAdapterECOCopy : DocumentPhysicalAdapter, IDocumentECOCopy
    {
        private readonly IReadOnlyList<NetAdapter> overrideNets;
        private readonly IReadOnlyList<ComponentAdapter> overrideComponents;

        public DocumentPhysicalAdapterECOCopy(Layer3Id id, DocumentPhysicalAdapter documentPhysical, IReadOnlyList<NetAdapter> overrideNets, IReadOnlyList<ComponentAdapter> overrideComponents) : base(id, documentPhysical)
        {
            this.overrideNets = overrideNets;
            this.overrideComponents = overrideComponents;
        }

        public override IComponent DM_Components(int argIndex) => overrideComponents[argIndex];
        public override INet DM_Nets(int argIndex) => overrideNets[argIndex];
        public override int DM_ComponentCount() => overrideComponents.Count;
        public override int DM_NetCount() => overrideNets.Count;
        /// <summary>
        /// Returns the copy itself, so a caller asking for the ECO document gets the overridden
        /// nets and components.
        /// </summary>
        public override IDocument DM_GetDocumentForECO() => this;
    }
}
