/*
 * Presents an electronics system design signal as a net through IElectronicsSystemDesignNet,
 * taking its name and unique id from the signal info and its Layer3Id from Layer3Id.Create. The
 * name-like accessors, such as the net name, calculated name, logical designator, short
 * descriptor, cross-probe and tooltip strings, all return the signal name, so they always agree
 * with one another. Schematic queries answer with fixed neutral values: zero counts, null items,
 * empty or null strings, false flags and a passive electrical type. Comparison orders by the base
 * adapter comparison first and then alphanumerically by full net name.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Abstract;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    using global::System.Diagnostics;

    /// <summary>
    /// The debugger shows the full net name, which is the signal name.
    /// </summary>
    [DebuggerDisplay("ESD Net Adapter {DM_FullNetName()}")]
    public class ElectronicsSystemDesignNetAdapter : BaseAdapter, IElectronicsSystemDesignNet
    {
        public ElectronicsSystemDesignSignalInfo SignalInfo { get; }
        public ElectronicsSystemDesignDocumentAdapter OwnerDocumentAdapter { get; }

        public IElectronicsSystemDesignNetImplementation Implementation { get; }

        /// <summary>
        /// Stores the three arguments as given; the Layer3Id comes from Layer3Id.Create rather than
        /// from the signal info.
        /// </summary>
        public ElectronicsSystemDesignNetAdapter(ElectronicsSystemDesignSignalInfo signalInfo, ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter, IElectronicsSystemDesignNetImplementation implementation) : base(Layer3Id.Create())
        {
            SignalInfo = signalInfo;
            OwnerDocumentAdapter = ownerDocumentAdapter;
            Implementation = implementation;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eNet;

        /// <summary>
        /// Returns the base comparison when it is non-zero; only ties fall through to the name
        /// comparison.
        /// </summary>
        public static int Compare(ElectronicsSystemDesignNetAdapter net1, ElectronicsSystemDesignNetAdapter net2)
        {
            var compareById = BaseAdapter.Compare(net1, net2);

            if (compareById != 0)
                return compareById;

            return AlphaNumericComparatorFast.CompareStr(net1.DM_FullNetName(), net2.DM_FullNetName());
        }

        /// <summary>
        /// The long form prefixes "Signal " to the name, e.g. a signal named CLK gives "Signal
        /// CLK", while the short form is the bare name.
        /// </summary>
        public override string DM_LongDescriptorString() => $"Signal {DM_FullNetName()}";
        public override string DM_ShortDescriptorString() => DM_FullNetName();

        public override string DM_PrimaryCrossProbeString() => DM_FullNetName();

        public override IDocument DM_OwnerDocument() => OwnerDocumentAdapter;

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdNet;

        /// <summary>
        /// DM_NetName, DM_FullNetName and the other name accessors below all resolve to
        /// SignalInfo.Name.
        /// </summary>
        public string DM_NetName() => DM_FullNetName();
        public string DM_FullNetName() => SignalInfo.Name;
        public IElectronicsSystemDesignNetImplementation DM_Implementation() => Implementation;

        // A system design signal has no schematic objects of its own: no net items, pins, labels,
        // wires or bus members; its schematic side is its implementation.
        public int DM_AllNetItemCount() => 0;
        public int DM_RemovedNetItemCount() => 0;
        public int DM_DirectiveCount() => 0;
        public int DM_PinCount() => 0;
        public int DM_PowerObjectCount() => 0;
        public int DM_PortCount() => 0;
        public int DM_CrossSheetConnectorCount() => 0;
        public int DM_NetLabelCount() => 0;
        public int DM_SheetEntryCount() => 0;
        public int DM_LineCount() => 0;
        public int DM_SubWireCount() => 0;
        public int DM_SpliceCount() => 0;
        public int DM_InlineSpliceCount() => 0;
        public int DM_NoConnectCount() => 0;
        public int DM_RemovedHarnessEntryCount() => 0;
        public int DM_CountOfNonPinItems() => 0;
        /// <summary>
        /// Every index accessor returns null for any index, in line with the zero counts above, so
        /// callers that loop up to a count never reach them.
        /// </summary>
        public INetItem DM_AllNetItems(int argIndex) => null;
        public INetItem DM_RemovedNetItems(int argIndex) => null;
        public INetItem DM_Directives(int argIndex) => null;
        public INetItem DM_Pins(int argIndex) => null;
        public INetItem DM_PowerObjects(int argIndex) => null;
        public INetItem DM_Ports(int argIndex) => null;
        public ICrossSheet DM_CrossSheetConnectors(int argIndex) => null;
        public INetItem DM_NetLabels(int argIndex) => null;
        public INetItem DM_SheetEntrys(int argIndex) => null;
        public ILine DM_Lines(int argIndex) => null;
        public INet DM_SubWires(int argIndex) => null;
        public ISplice DM_Splices(int argIndex) => null;
        public IInlineSplice DM_InlineSplices(int argIndex) => null;
        public INoConnect DM_NoConnects(int argIndex) => null;
        public INetItem DM_RemovedHarnessEntries(int argIndex) => null;
        /// <summary>
        /// With no pins, the count is zero whatever electrical type is asked for.
        /// </summary>
        public int DM_CountOfElectricalType(TPinElectrical argElectric) => 0;
        /// <summary>
        /// Reports an item on a document only when given the owning document adapter itself.
        /// </summary>
        public bool DM_HasItemOnDocument(IDocument argDocument) => argDocument == OwnerDocumentAdapter;
        /// <summary>
        /// The electrical type is fixed to passive, and the electrical string is looked up in the
        /// shared Consts table for that same value, so the two always match.
        /// </summary>
        public TPinElectrical DM_Electric() => TPinElectrical.eElectricPassive;
        public string DM_ElectricalString() => RT_Workspace.Consts.cElectricalStrings[DM_Electric()];
        public string DM_SignalType() => string.Empty;
        public int DM_AutoNumber() => 0;
        /// <summary>
        /// Scope is reported as interface scope for every signal.
        /// </summary>
        public TNetScope DM_Scope() => TNetScope.eScopeInterface;
        public string DM_CalculatedNetName() => DM_FullNetName();
        public string DM_HiddenNetName() => string.Empty;
        public bool DM_IsAutoGenerated() => false;
        public bool DM_IsLocal() => false;
        public string DM_NetNumber() => string.Empty;
        public string DM_TooltipText(string argPhysicalRoomName) => DM_FullNetName();
        /// <summary>
        /// No bus data: bus ranges are empty strings, range values, index and width are zero, and
        /// the bus kind below is undefined.
        /// </summary>
        public string DM_BusRange1() => string.Empty;
        public string DM_BusRange2() => string.Empty;
        public int DM_BusRangeValue1() => 0;
        public int DM_BusRangeValue2() => 0;
        public int DM_BusIndex() => 0;
        public int DM_BusWidth() => 0;
        public Rt_Util.TBusKind DM_BusKind() => Rt_Util.TBusKind.eBusKindUndefined;
        public bool DM_IsBusElement() => false;
        public bool DM_IsBusSection() => false;
        public bool DM_IsBusMember() => false;
        public bool DM_RangeDefinedByValue() => false;
        /// <summary>
        /// Bus prefix and harness type return null, while the other string accessors return empty
        /// strings or the name, so callers must handle null here.
        /// </summary>
        public string DM_BusPrefix() => null;
        public bool DM_SuppressERC() => false;
        public INet DM_BusSectionParent() => null;
        public string DM_HarnessType() => null;
        /// <summary>
        /// Cross-probing goes through the compiler singleton's object helper; if there is no
        /// instance or the helper is not an IDMObjectHelper, the null-conditional operators make
        /// the call do nothing.
        /// </summary>
        public void DM_DoCrossProbe() => (Compiler.SchCompilator.Instance?.GetIDMObjectHelper() as global::DMObjectInteraction.Interfaces.IDMObjectHelper)?.DMObject_DoCrossProbe(this);
        public uint DM_NetColor() => 0;
        public int DM_DesignatorLocationX() => 0;
        public int DM_DesignatorLocationY() => 0;
        public bool DM_IsPowerOrGroundNet() => false;
        /// <summary>
        /// The unique id is the string form of the signal info Id, whereas the descriptive strings
        /// use the signal name.
        /// </summary>
        public string DM_UniqueId() => SignalInfo.Id.ToString();
        public string DM_LogicalDesignator() => DM_FullNetName();
    }
}
