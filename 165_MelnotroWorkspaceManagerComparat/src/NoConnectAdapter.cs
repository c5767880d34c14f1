/*
 * Presents a schematic part as a no-connect object to code that works with IWSM_DMObject and
 * INoConnect. The adapter answers identity, location, handle, owner-document, reuse-block and
 * physical designator queries by forwarding them to the wrapped part. Kind, long descriptor, image
 * index and member queries are answered locally. Most other members throw NotSupportedException,
 * so callers may only use the forwarded or locally answered subset. The adapter keeps no state of
 * its own beyond the part reference.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using Rt_Schematic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Internal wrapper to adapt IPart as INoConnect.
    /// </summary>
    internal class NoConnectAdapter : INoConnect, IWSM_DMObject
    {
        /// <summary>
        /// The wrapped part is set once in the constructor, is never null, and is the source of
        /// every forwarded answer.
        /// </summary>
        private readonly IPart part;

        /// <summary>
        /// Initializes a new instance of the <see cref="NoConnectAdapter"/>
        /// class.
        /// </summary>
        /// <param name="part">The Part to wrap as a No Connect.</param>
        public NoConnectAdapter(IPart part)
        {
            // Rejects a null part at construction, so the forwarding members can call it without
            // checks.
            this.part = part ?? throw new ArgumentNullException(nameof(part));
        }

        /// <summary>
        /// The kind is fixed to eIdNoConnect and is never taken from the wrapped part.
        /// </summary>
        public TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdNoConnect;

        /// <summary>
        /// The unique id comes straight from the part, so the adapter reports the same unique id as
        /// its part.
        /// </summary>
        public string DM_UniqueIdName() => part.DM_UniqueIdName();
        /// <summary>
        /// Built from the forwarded short descriptor: a part whose short descriptor is R5 gives "No
        /// Connect R5".
        /// </summary>
        public string DM_LongDescriptorString() => $"No Connect {DM_ShortDescriptorString()}";
        public string DM_ShortDescriptorString() => part.DM_ShortDescriptorString();
        /// <summary>
        /// Both coordinates are read from the part on each call, so they always match the part's
        /// current values.
        /// </summary>
        public int DM_LocationX() => part.DM_LocationX();
        public int DM_LocationY() => part.DM_LocationY();
        public string DM_SchHandle() => part.DM_SchHandle();
        /// <summary>
        /// SchHandle and DM_SchHandle both return the part's schematic handle.
        /// </summary>
        public string SchHandle => part.DM_SchHandle();
        public bool DM_IsDDMObject() => part.DM_IsDDMObject();
        /// <summary>
        /// Returns the wrapped part's object address, not one for the adapter itself.
        /// </summary>
        public nint DM_ObjectAdress() => part.DM_ObjectAdress();
        /// <summary>
        /// The owner document and its name come from the part, so the adapter reports the same
        /// document as its part.
        /// </summary>
        public IDocument DM_OwnerDocument() => part.DM_OwnerDocument();
        public string DM_OwnerDocumentName() => part.DM_OwnerDocumentName();
        /// <summary>
        /// A fixed image index is returned rather than the part's own.
        /// </summary>
        public int DM_ImageIndex() => 398;
        /// <summary>
        /// Reuse-block membership is taken from the part, so an adapter over a part inside a reuse
        /// block reports true.
        /// </summary>
        public bool DM_IsPartOfReuseBlock() => part.DM_IsPartOfReuseBlock();
        /// <summary>
        /// Like most members below, this throws NotSupportedException. Only the physical
        /// designator, member and validity members further down give answers.
        /// </summary>
        public string DM_ObjectKindString() => throw new NotSupportedException();
        public string DM_ObjectKindStringForCrossProbe() => throw new NotSupportedException();
        /// <summary>
        /// Parameters are not exposed: the count, lookup, formula and value members all throw, so
        /// code that walks parameters cannot use this adapter.
        /// </summary>
        public IParameter DM_Parameters(int argIndex) => throw new NotSupportedException();
        public int DM_ParameterCount() => throw new NotSupportedException();
        public bool DM_IsInferredObject() => throw new NotSupportedException();
        public int DM_GeneralField() => throw new NotSupportedException();
        public string DM_LocationString() => throw new NotSupportedException();
        /// <summary>
        /// The cross-probe strings and DM_DoCrossProbeBase throw, so the adapter offers no
        /// cross-probe target.
        /// </summary>
        public string DM_PrimaryCrossProbeString() => throw new NotSupportedException();
        public string DM_SecondaryCrossProbeString() => throw new NotSupportedException();
        public string DM_FullCrossProbeString() => throw new NotSupportedException();
        public string DM_OwnerDocumentFullPath() => throw new NotSupportedException();
        public int DM_CurrentSheetInstanceNumber() => throw new NotSupportedException();
        public bool DM_ValidForNavigation() => throw new NotSupportedException();
        /// <summary>
        /// Net and sheet index queries throw instead of returning a default index.
        /// </summary>
        public int DM_NetIndex_Flat() => throw new NotSupportedException();
        public int DM_NetIndex_Sheet() => throw new NotSupportedException();
        public int DM_NetIndex_SubNet() => throw new NotSupportedException();
        public int DM_SheetIndex_Logical() => throw new NotSupportedException();
        public int DM_SheetIndex_Physical() => throw new NotSupportedException();
        /// <summary>
        /// Only the schematic handle string is forwarded; the PCB and schematic object handles and
        /// the PCB handle throw.
        /// </summary>
        public nint DM_PCBObjectHandle() => throw new NotSupportedException();
        public nint DM_SCHObjectHandle() => throw new NotSupportedException();
        public string DM_PcbHandle() => throw new NotSupportedException();
        public IVHDLEntity DM_VHDLEntity() => throw new NotSupportedException();
        public object DM_GetVCSProject() => throw new NotSupportedException();
        public void DM_SetVCSProject(object argValue) => throw new NotSupportedException();
        public bool DM_IsFormulaString(string argFormula) => throw new NotSupportedException();
        public string DM_CalculateParameterValue(IParameter argParameter) => throw new NotSupportedException();
        public void DM_ParameterChangesClear() => throw new NotSupportedException();
        public string DM_GetStringParameterValue(string argParameterName) => throw new NotSupportedException();
        public IParameter DM_GetParameterByName(string argParameterName) => throw new NotSupportedException();
        public void DM_AddParameterBase(string argName, string argValue) => throw new NotSupportedException();
        public void DM_DoCrossProbeBase() => throw new NotSupportedException();
        public bool DM_IsDDMHarnessObject() => throw new NotSupportedException();
        /// <summary>
        /// Bounding rectangles throw, so no area on the sheet can be computed from the adapter.
        /// </summary>
        public rt_basic.TRect DM_BoundingRectangle() => throw new NotSupportedException();
        public rt_basic.TRect DM_BoundingRectangle_Full() => throw new NotSupportedException();
        public rt_basic.TRect DM_BoundingRectangle_Designator() => throw new NotSupportedException();
        public bool DM_IsObjectDestroyed() => throw new NotSupportedException();
        /// <summary>
        /// The owner nets, logical or physical, throw, so the adapter is not tied to a net through
        /// these members.
        /// </summary>
        public INet DM_OwnerNetLogical() => throw new NotSupportedException();
        public INet DM_OwnerNetPhysical() => throw new NotSupportedException();
        public string DM_ParentID() => throw new NotSupportedException();
        /// <summary>
        /// Pin-oriented members such as electrical type, net name, bus data and pin names throw.
        /// </summary>
        public TPinElectrical DM_Electric() => throw new NotSupportedException();
        public string DM_Id() => throw new NotSupportedException();
        public string DM_NetName() => throw new NotSupportedException();
        public string DM_FlattenedNetName() => throw new NotSupportedException();
        public string DM_PrintableNetName(out bool argShouldBeUsed) => throw new NotSupportedException();
        public string DM_NetNumber() => throw new NotSupportedException();
        public TPinElectrical DM_Electrical() => throw new NotSupportedException();
        public string DM_ElectricalString() => throw new NotSupportedException();
        public string DM_SignalType() => throw new NotSupportedException();
        public string DM_BusRange1() => throw new NotSupportedException();
        public string DM_BusRange2() => throw new NotSupportedException();
        public int DM_BusRangeValue1() => throw new NotSupportedException();
        public int DM_BusRangeValue2() => throw new NotSupportedException();
        public Rt_Util.TBusKind DM_BusKind() => throw new NotSupportedException();
        public int DM_BusIndex() => throw new NotSupportedException();
        public int DM_BusWidth() => throw new NotSupportedException();
        public string DM_BusPrefix() => throw new NotSupportedException();
        public bool DM_IsAutoGenerated() => throw new NotSupportedException();
        public bool DM_IsBusMember() => throw new NotSupportedException();
        public bool DM_IsBusElement() => throw new NotSupportedException();
        public bool DM_IsBusSection() => throw new NotSupportedException();
        public bool DM_RangeDefinedByValue() => throw new NotSupportedException();
        /// <summary>
        /// DM_Part throws even though a part is wrapped; the part is reachable only through the
        /// forwarding members.
        /// </summary>
        public IPart DM_Part() => throw new NotSupportedException();
        public int DM_PartID() => throw new NotSupportedException();
        public byte DM_DisplayMode() => throw new NotSupportedException();
        public string DM_PinName() => throw new NotSupportedException();
        public string DM_PinNumber() => throw new NotSupportedException();
        public string DM_FullPinName() => throw new NotSupportedException();
        public bool DM_IsHidden() => throw new NotSupportedException();
        public string DM_LogicalPartDesignator() => throw new NotSupportedException();
        public string DM_FullLogicalPartDesignator() => throw new NotSupportedException();
        /// <summary>
        /// This is the one designator member that answers, by forwarding to the part's
        /// DM_PhysicalDesignator. The full physical and logical designator members still throw.
        /// </summary>
        public string DM_PhysicalPartDesignator() => part.DM_PhysicalDesignator();
        public string DM_FullPhysicalPartDesignator() => throw new NotSupportedException();
        public string DM_PartUniqueId() => throw new NotSupportedException();
        public string DM_ComponentUniqueId() => throw new NotSupportedException();
        public string DM_PartType() => throw new NotSupportedException();
        public string DM_Footprint() => throw new NotSupportedException();
        public string DM_PinNameNoPartId() => throw new NotSupportedException();
        public string DM_FullUniqueId() => throw new NotSupportedException();
        public string DM_PartSwapId() => throw new NotSupportedException();
        public string DM_PinSwapId() => throw new NotSupportedException();
        public ISheetSymbol DM_SheetSymbol() => throw new NotSupportedException();
        public string DM_ParentSheetSymbolSheetName() => throw new NotSupportedException();
        public string DM_ParentSheetSymbolName() => throw new NotSupportedException();
        public INetItem DM_LinkObject() => throw new NotSupportedException();
        public bool DM_IsInferredFromHarness() => throw new NotSupportedException();
        public string DM_PairSwapId() => throw new NotSupportedException();
        public string DM_PartPinSwapId() => throw new NotSupportedException();
        public int DM_OwnerPartID() => throw new NotSupportedException();
        public string DM_PortName() => throw new NotSupportedException();
        public string DM_NetLabelText() => throw new NotSupportedException();
        public string DM_SheetName() => throw new NotSupportedException();
        public string DM_PowerText() => throw new NotSupportedException();
        public string DM_CrossSheetText() => throw new NotSupportedException();
        public int DM_PinPackageLength() => throw new NotSupportedException();
        public double DM_PinPropagationDelay() => throw new NotSupportedException();
        public bool DM_MatchesPadName(string argPadName) => throw new NotSupportedException();
        public INet DM_OwnerHarnessNetLogical() => throw new NotSupportedException();
        public INet DM_OwnerHarnessNetPhysical() => throw new NotSupportedException();
        /// <summary>
        /// No default search id is given, and the call throws.
        /// </summary>
        public string DM_DefaultSearchID() => throw new NotSupportedException();
        /// <summary>
        /// Cloning into another document throws.
        /// </summary>
        public IWSM_DMObject Clone(IWSM_Document argDocument) => throw new NotSupportedException();
        /// <summary>
        /// Reports no members, and GetMemberObject returns null for any index, so a loop over
        /// members runs zero times.
        /// </summary>
        public int MemberCount() => 0;
        public IWSM_DMObject GetMemberObject(int argIndex) => null;
        public bool GetWasSelected() => throw new NotSupportedException();
        public void SetWasSelected(bool argValue) => throw new NotSupportedException();
        public double LastSaveTime() => throw new NotSupportedException();
        public string ContextMenuName() => throw new NotSupportedException();
        /// <summary>
        /// Validity is decided by DMObjectHelper.IsValidForComparison on the wrapped part, not on
        /// the adapter.
        /// </summary>
        public bool IsValidForComparison() => DMObjectHelper.IsValidForComparison(part);
        /// <summary>
        /// Used state is not tracked, and both setting it and reading it throw.
        /// </summary>
        public void SetState_NotUsed() => throw new NotSupportedException();
        public void SetState_Used() => throw new NotSupportedException();
        public bool GetUsed() => throw new NotSupportedException();
        public void SetUsed(bool argValue) => throw new NotSupportedException();
        /// <summary>
        /// Schematic and PCB entities are neither created nor returned, and these calls throw.
        /// </summary>
        public void CreateSCHEntity(ISch_BasicContainer argSchObject, bool argElaborated) => throw new NotSupportedException();
        public void CreatePCBEntity(RT_PCB.IPCB_Primitive argPcbObject) => throw new NotSupportedException();
        public IWSM_SchEntity SchEntity() => throw new NotSupportedException();
        public void ResetSchEntity() => throw new NotSupportedException();
        public IWSM_PcbEntity PcbEntity() => throw new NotSupportedException();
        /// <summary>
        /// Parameter changes are refused: adding, setting and removing parameters and reading
        /// parameter changes all throw.
        /// </summary>
        public IParameter AddParameter() => throw new NotSupportedException();
        public IParameter AddParameter(ISch_Parameter argSourceParameter) => throw new NotSupportedException();
        public IParameterChanges ParameterChanges() => throw new NotSupportedException();
        public IParameter AddOrSetParameter(string argName, string argValue, TParameterKind argKind) => throw new NotSupportedException();
        public void RemoveParameter(IParameter argParameter) => throw new NotSupportedException();
        /// <summary>
        /// Property editing and the state kind string throw as well.
        /// </summary>
        public bool DoEditProperties() => throw new NotSupportedException();
        public string GetState_ObjectKindString() => throw new NotSupportedException();
    }
}
