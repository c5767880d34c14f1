/*
 * Presents a schematic net label as a net item. The reported net name depends on the label's
 * signal context: a bus sub-signal gives the bus signal prefix, a wide signal gives its prefix,
 * and anything else falls back to the base name. For net indexing the label stands in for the
 * schematic connection link of its first connection rather than itself.
 */
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Highlight;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Partitions.Collection.Document;
using Melnotro.Sch.Core.Partitions.Collection.Document.Container;
using Melnotro.Sch.Core.ProjectDataService;
using Melnotro.Sch.Core.ProjectStructure;
using Melnotro.Sch.Core.Source.Provider;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Utils;
using Melnotro.Sch.Layer2Base.Data;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;
using System.Collections.Immutable;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Base.Update.Validation;
using Melnotro.Sch.Core.Connectivity;
using Melnotro.Sch.Core.Design.Variants;
using Melnotro.Sch.DataModel.Classes;
using Melnotro.Sch.Layer2Base.Collections.Base;
using Melnotro.Sch.Layer2Base.Design.Partitions;
using Melnotro.Sch.Layer2Base.Models;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchDataModel;
using RT_SignalCreator;
using RT_Workspace;
using Melnotro.Sch.Compilation.AdaptersUtils;
using FullNameInfo = Melnotro.Sch.SignalCreator.Model.FullNameInfo;
using Point = Melnotro.Sch.Core.Geometry.Point;
using System;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class NetItemLabelAdapter : NetItemAdapter, INetItem
    {
        public new ObjectInfo? Info => base.Info as ObjectInfo;

        private readonly NetLabel netLabel;
        private readonly SignalContext signalContext;

        public NetItemLabelAdapter(Layer3Id id, HierarchyPath hierarchyPath, ObjectInfo info,
            Func<Layer2Id, HierarchyPath, DocumentAdapter?> ownerDocumentProvider, INetItemIdProvider idProvider,
            NetLabel netLabel, SignalContext signalContext) 
            : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
        {
            this.netLabel = netLabel;
            this.signalContext = signalContext;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eLabel;

        /// <summary>
        /// Uses the id of the connection link for the label's first connection; LINQ First throws
        /// InvalidOperationException when the label has no connections.
        /// </summary>
        public override Layer2Id GetObjectIdForNetIndex()
        {
            var id = netLabel.GetConnectionsIds().First();
            return OwnerDocument!.Schematic.GetConnectionLink(id).Id;
        }

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdNetLabel;
        public override ISchDataObject? GetSourceObject() => netLabel.SchData;
        public override ICoreObject? GetCoreObject() => netLabel;
        /// <summary>
        /// For example, a label in a SubSignalContext reports the context's BusSignalPrefix rather
        /// than a name derived from the label itself.
        /// </summary>
        public override string? DM_NetName() => signalContext switch
        {
            SubSignalContext context => context.BusSignalPrefix,
            WideSignalContext wideContext => wideContext.Prefix,
            _ => base.DM_NetName()
        };
        public override string DM_PrintableNetName(out bool shouldBeUsed) => DefinePrintableNetName(out shouldBeUsed);
        /// <summary>
        /// Returns the bus prefix only when the label's signals form a bus-signals label, and null
        /// otherwise.
        /// </summary>
        public override string DM_BusPrefix()
        {
            var busSignals = netLabel.Signals.Value!;
            return busSignals.IsBusSignalsLabel() ? busSignals.BusPrefix : null!;
        }

        public override bool DM_IsInferredFromHarness() => UDMUtils.IsInferredFromHarness(Info!);
        
        public override string DM_NetLabelText()
        {
            return netLabel.Text;
        }
    }
}
