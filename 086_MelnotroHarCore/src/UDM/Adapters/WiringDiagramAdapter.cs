/*
 * Specializes the document adapter for harness wiring diagrams. It supplies wiring-specific
 * collectors for components, net wires and signals. It also contributes extra parts gathered from
 * unconnected wires and from the associated parts of components, splices and inline splices.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.UDM.Adapters.Collectors;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class WiringDiagramAdapter : DocumentAdapter
    {
        /// <summary>
        /// The `as` cast yields null if the base document is not a HarnessWiringDiagram.
        /// </summary>
        public new HarnessWiringDiagram Document => base.Document as HarnessWiringDiagram;

        public WiringDiagramAdapter(System.Guid id, HarnessWiringDiagram wiringDiagram, IProjectAdapter projectAdapter)
            : base(id, wiringDiagram, projectAdapter)
        {
        }

        protected override ComponentAdaptersCollector CreateComponentAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            return new WiringComponentAdaptersCollector(this, netIndexCollector);
        }

        protected override NetLineAdaptersCollector CreateNetLineAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            return new NetWireAdaptersCollector(this, netIndexCollector);
        }

        protected override SignalAdaptersCollector CreateSignalsAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            return new NetSignalAdaptersCollector(this, netIndexCollector);
        }

        protected override IReadOnlyList<IPart> CollectAdditionalPartAdapters()
        {
            var parts = new List<IPart>();

            // The `== false` test keeps only wires whose source is an ISchDataHarnessWire not
            // connected to any cable. A null source, or one that is not a harness wire, yields
            // null and is excluded along with cabled wires.
            parts.AddRange(NetWireAdapters
                .Where(line => (line.GetSourceObject() as ISchDataHarnessWire)?.IsConnectedToAnyCable() == false)
                .Select(wire => wire.AsPart()));

            // Parts are appended in order: unconnected wires, then associated parts of components,
            // then of splices, then of inline splices.
            parts.AddRange(PartAdapters.SelectMany(part => part.GetAssociatedParts(true)));
            parts.AddRange(SpliceAdapters.SelectMany(splice => splice.GetAssociatedParts()));
            parts.AddRange(InlineSpliceAdapters.SelectMany(splice => splice.GetAssociatedParts()));

            return parts;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;
        }

        public override string DM_DocumentKind()
        {
            // A fixed kind name, independent of document content.
            return "HarnessWiringDiagram";
        }
    }
}
