/*
 * Presents a schematic harness entry as a net item with an electrical type fixed at construction.
 * The owning harness connector is not a constructor argument; SetOwnerHarnessConnector supplies it
 * later. DM_SheetSymbol and the parent sheet-symbol names read it, and the long and short
 * descriptors use those names. The net name comes from the info's global signal, and unnamed
 * signals flatten to "?".
 */
using System;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.DataModel.Classes;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.SignalLocatorBuilder;
using RT_SchDataModel;
using RT_Workspace;
using System.Collections.Immutable;
using Rt_Schematic;
using RT_Sch;
using ArrayPosition = Melnotro.Sch.SignalCreator.SignalExpressionProcessor.ArrayPosition;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class NetItemHarnessEntryAdapter : NetItemAdapter
    {
        private readonly HarnessEntry harnessEntry;
        private readonly TPinElectrical inputOutputType;
        
        /// <summary>
        /// Stays null until SetOwnerHarnessConnector runs; before then DM_SheetSymbol returns null
        /// and the parent sheet-symbol names return null.
        /// </summary>
        private HarnessConnectorAdapter ownerHarnessConnector;


        public NetItemHarnessEntryAdapter(
            Layer3Id id, HierarchyPath hierarchyPath,
            ObjectInfo info, 
            Func<Layer2Id, HierarchyPath, DocumentAdapter?> ownerDocumentProvider,
            INetItemIdProvider idProvider,
            HarnessEntry harnessEntry,
            TPinElectrical inputOutputType) 
            : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
        {
            this.harnessEntry = harnessEntry;
            this.inputOutputType = inputOutputType;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eHarnessEntry;

        public void SetOwnerHarnessConnector(HarnessConnectorAdapter ownerHarnessConnector)
        {
            this.ownerHarnessConnector = ownerHarnessConnector;
        }

        public override string DM_LongDescriptorString()
        {
            return ObjectsDescriptorsUtils.GetHarnessEntryDescriptor(DM_IsInferredObject(), DM_ParentSheetSymbolName(), DM_Id());
        }

        /// <summary>
        /// Joins the connector designator and this entry's id, for example "J1" and "A" give
        /// "J1-A".
        /// </summary>
        public override string DM_ShortDescriptorString() => DM_ParentSheetSymbolName() + "-" + DM_Id();

        public override string DM_ObjectKindString() => "Harness Entry";
        
        public override int DM_ImageIndex() => 149;
        
        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdHarnessEntry;

        public override ISchDataObject? GetSourceObject() => harnessEntry.SchData;

        public override ICoreObject? GetCoreObject() => harnessEntry;

        public override INet? DM_OwnerNetPhysical() => null;

        /// <summary>
        /// The owner's harness type is wrapped in braces, for example "Power" gives "{Power}".
        /// </summary>
        public override string DM_ParentID() => "{" + harnessEntry.OwnerObject.GetHarnessType() + "}";

        public override TPinElectrical DM_Electric() => inputOutputType;
        /// <summary>
        /// Assumes the info carries a global signal with a name; the null-forgiving operators
        /// suppress the checks.
        /// </summary>
        public override string? DM_NetName() => Info.GlobalSignal!.FullNameInfo.Name!;

        /// <summary>
        /// Unnamed global signals report "?" in place of the base flattened name.
        /// </summary>
        public override string DM_FlattenedNetName()
        {
            if (Info.GlobalSignal!.GetSignalType() == SignalType.Unnamed)
            {
                return '?'.ToString();
            }
            return base.DM_FlattenedNetName();
        }

        public override TPinElectrical DM_Electrical() => inputOutputType;
        /// <summary>
        /// The electrical type value indexes the workspace's electrical string table.
        /// </summary>
        public override string DM_ElectricalString() => RT_Workspace.Consts.cElectricalStrings[inputOutputType!];
        public override ISheetSymbol DM_SheetSymbol() => ownerHarnessConnector!;
        public override string DM_ParentSheetSymbolSheetName() => ownerHarnessConnector?.DM_SheetSymbolFileName()!;
        public override string DM_ParentSheetSymbolName() => ownerHarnessConnector?.DM_PhysicalDesignator()!;
        public override string DM_SheetName() => harnessEntry.Designator!;
    }
}
