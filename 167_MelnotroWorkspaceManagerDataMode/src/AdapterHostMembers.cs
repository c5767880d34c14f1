using System;
using System.Linq;

namespace Melnotro.WorkspaceManager.DataModel
{
    // Members of the host's interfaces that the adapters implement and no file of the first commit
    // held (the host's other implementers, 138 and 086, answer them too); each reads what the
    // adapted object already keeps.

    internal partial class SourceDocumentAdapter
    {
        public bool DM_NeedsCompile() => AdaptedObject.CompileIsOutOfDate();

        public int DM_PhysicalDocumentIndex() => AdaptedObject.PhysicalDocumentIndex;

        RT_Workspace.IObjectClass RT_Workspace.IDocument.DM_NetClasses(int argIndex) => DM_NetClasses(argIndex);

        RT_Workspace.IObjectClass RT_Workspace.IDocument.DM_ChannelClasses(int argIndex) => DM_ChannelClasses(argIndex);

        RT_Workspace.IObjectClass RT_Workspace.IDocument.DM_DifferentialPairClasses(int argIndex) => DM_DifferentialPairClasses(argIndex);
    }

    internal partial class ProjectAdapter
    {
        public RT_Workspace.IDocument DM_ImplementationDocument(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetImplementationDocumentByIndex(argIndex), out RT_Workspace.IDocument result);
            return result;
        }

        /// <summary>The open schematic constraints document of this project (166's look-up).</summary>
        public RT_ClientServerInterface.IServerDocument GetConstraintsServerSchDocument() =>
            Melnotro.WorkspaceManager.Core.RtConstraintManagerUtils.GetConstraintsServerSchDocument(this);
    }

    internal partial class NetItemAdapter
    {
        /// <summary>
        /// The net item keeps the schematic entity's data (handle, kind, texts), not the live
        /// schematic object: none is handed out.
        /// </summary>
        public SCHInterfaces.IGraphicalObject DM_SchObject() => null;
    }

    internal partial class LogicalRuleAdapter
    {
        /// <summary>
        /// Physical, electrical (nets, differential pairs, pin pairs) and clearance rules are the
        /// kinds the constraint manager holds (the rule kind read from its low byte, as 141 reads it).
        /// </summary>
        public bool IsSupportedByConstraintManager()
        {
            var kind = (RT_PCB.TRuleKind)(byte)DM_RuleKind();
            return new[]
            {
                RT_PCB.Consts.cPhysicalRuleKinds, RT_PCB.Consts.cElectricalNetsRuleKinds,
                RT_PCB.Consts.cElectricalDiffPairsRuleKinds, RT_PCB.Consts.cElectricalPinPairsRuleKinds,
                RT_PCB.Consts.cClearanceRuleKinds,
            }.Any(kinds => Array.IndexOf(kinds, kind) >= 0);
        }
    }

    internal partial class GeneralReportAdapter
    {
        /// <summary>The column headings come as one text, split on '|' as the rows' values are.</summary>
        public void StartTableWithHeading(string argTitle, string argColumnHeadings) =>
            AdaptedObject.StartTable(argTitle, argColumnHeadings.Split('|'), new RT_Report.TTableOptions());
    }
}
