/*
 * Exposes an accordion object's state and operations to managed code by forwarding every method
 * and property to a native object reached through the Implementation property. Wrapper arguments
 * are replaced by their Implementation before each call, with null staying null. Native objects
 * that come back are turned into managed wrappers with BaseWrapper.GetManagedWrapper. Each public
 * property goes through a private get or set helper that makes one native call, and the class
 * declares no fields, so all state lives on the native side. The native object must exist before
 * any member is used: the public constructors create and initialise it, while the protected
 * two-flag constructor leaves that to the derived class.
 */
using IItemFuncMethod = AbstractContainer_intf.IItemFuncMethod;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Abstract and without a CreateImplementation override of its own, so the native object comes
    /// from the override of the concrete class being built, as AccordionObject and
    /// AccordionObjectDiffPair provide.
    /// </summary>
    public abstract class AbstractAccordionObject : MoveableSmartUnionObject
    {
        /// <summary>
        /// The native object is created first and initialised second, because InitAfterCreation is
        /// called on the object that Implementation returns after creation.
        /// </summary>
        public AbstractAccordionObject() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>
        /// Same two-step start, but the native object is initialised from an existing data-model
        /// primitive, which is handed over as is rather than unwrapped.
        /// </summary>
        public AbstractAccordionObject(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        /// <summary>
        /// Does nothing beyond the base call. The derived constructors chain here, so only their
        /// own InvokeCreateImplementation runs and the native object is created once, by the most
        /// derived class.
        /// </summary>
        protected AbstractAccordionObject(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        /// <summary>
        /// Backs the SeedPrimitive setter. A null primitive is sent to the native side as null
        /// instead of being dereferenced.
        /// </summary>
        private void SetSeedPrimitive(Primitive aValue)
        {
          Implementation.SetSeedPrimitive(aValue == null ? null : aValue.Implementation);
        }
        /// <summary>
        /// Each private helper from here down to the tunable segment list getter makes a single
        /// native call. The public properties at the end of the class are their only callers in
        /// this file.
        /// </summary>
        private int GetPorperty_StartX()
        {
          return Implementation.GetPorperty_StartX();
        }
        private void SetProperty_StartX(int aValue)
        {
          Implementation.SetProperty_StartX(aValue);
        }
        private int GetProperty_StartY()
        {
          return Implementation.GetProperty_StartY();
        }
        private void SetProperty_StartY(int aValue)
        {
          Implementation.SetProperty_StartY(aValue);
        }
        private int GetPrperty_EndX()
        {
          return Implementation.GetPrperty_EndX();
        }
        private void SetProperty_EndX(int aValue)
        {
          Implementation.SetProperty_EndX(aValue);
        }
        private int GetProperty_EndY()
        {
          return Implementation.GetProperty_EndY();
        }
        private void SetProperty_EndY(int aValue)
        {
          Implementation.SetProperty_EndY(aValue);
        }
        /// <summary>
        /// The settings controller is already a native interface, so it passes through without
        /// wrapping, unlike the wrapper-typed properties below.
        /// </summary>
        private RT_PCB.IPCB_AccordionMakerSettings GetProperty_SettingsController()
        {
          return Implementation.GetProperty_SettingsController();
        }
        private void SetProperty_SettingsController(RT_PCB.IPCB_AccordionMakerSettings aValue)
        {
          Implementation.SetProperty_SettingsController(aValue);
        }
        /// <summary>
        /// The native shape is wrapped by GetManagedWrapper&lt;PolygonalShape&gt;. Whatever that
        /// returns for a missing native shape is what the caller sees.
        /// </summary>
        private PolygonalShape GetProperty_BoundingPolygon()
        {
          return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetProperty_BoundingPolygon());
        }
        private void SetProperty_BoundingPolygon(PolygonalShape aValue)
        {
          Implementation.SetProperty_BoundingPolygon(aValue == null ? null : aValue.Implementation);
        }
        private int GetProperty_LeftSegmentInd()
        {
          return Implementation.GetProperty_LeftSegmentInd();
        }
        private void SetProperty_LeftSegmentInd(int aValue)
        {
          Implementation.SetProperty_LeftSegmentInd(aValue);
        }
        private int GetProperty_RightSegmentInd()
        {
          return Implementation.GetProperty_RightSegmentInd();
        }
        private void SetProperty_RightSegmentInd(int aValue)
        {
          Implementation.SetProperty_RightSegmentInd(aValue);
        }
        private bool GetProperty_Editing()
        {
          return Implementation.GetProperty_Editing();
        }
        private void SetProperty_Editing(bool aValue)
        {
          Implementation.SetProperty_Editing(aValue);
        }
        private Container GetProperty_SegmentsToTune()
        {
          return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetProperty_SegmentsToTune());
        }
        private void SetProperty_SegmentsToTune(Container aValue)
        {
          Implementation.SetProperty_SegmentsToTune(aValue == null ? null : aValue.Implementation);
        }
        /// <summary>
        /// The maker list crosses as a raw IntPtr. This layer neither wraps nor checks it, and does
        /// nothing to keep the pointer valid.
        /// </summary>
        private System.IntPtr GetProperty_MakerList()
        {
          return Implementation.GetProperty_MakerList();
        }
        private void SetProperty_MakerList(System.IntPtr aValue)
        {
          Implementation.SetProperty_MakerList(aValue);
        }
        /// <summary>
        /// Read side of SeedPrimitive. Writing goes through SetSeedPrimitive, the one setter here
        /// not named SetProperty_.
        /// </summary>
        private Primitive GetProperty_SeedPrimitive()
        {
          return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_SeedPrimitive());
        }
        private PolygonalShape GetProperty_CentralLine()
        {
          return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetProperty_CentralLine());
        }
        private void SetProperty_CentralLine(PolygonalShape aValue)
        {
          Implementation.SetProperty_CentralLine(aValue == null ? null : aValue.Implementation);
        }
        private bool GetProperty_Valid()
        {
          return Implementation.GetProperty_Valid();
        }
        private void SetProperty_Valid(bool aValue)
        {
          Implementation.SetProperty_Valid(aValue);
        }
        private bool GetProperty_Internal()
        {
          return Implementation.GetProperty_Internal();
        }
        private void SetProperty_Internal(bool aValue)
        {
          Implementation.SetProperty_Internal(aValue);
        }
        private Board GetProperty_UnionBoard()
        {
          return BaseWrapper.GetManagedWrapper<Board>(Implementation.GetProperty_UnionBoard());
        }
        private void SetProperty_UnionBoard(Board aValue)
        {
          Implementation.SetProperty_UnionBoard(aValue == null ? null : aValue.Implementation);
        }
        /// <summary>
        /// There is no matching private setter, so the TunableSegmentList property below is
        /// read-only.
        /// </summary>
        private AbstractTunableSegmentList GetProperty_TunableSegmentList()
        {
          return BaseWrapper.GetManagedWrapper<AbstractTunableSegmentList>(Implementation.GetProperty_TunableSegmentList());
        }
        public void UpdateDrivenPrimitive()
        {
            Implementation.UpdateDrivenPrimitive();
        }
        public int GetConnecitonLength()
        {
          return Implementation.GetConnecitonLength();
        }
        public int GetEstimatedLength()
        {
          return Implementation.GetEstimatedLength();
        }
        /// <summary>
        /// The gauge is a raw pointer passed through with the x and y position. AccordionObject and
        /// AccordionObjectDiffPair add overloads with more arguments instead of replacing this one.
        /// </summary>
        public void UpdateGauge(System.IntPtr gauge, int x, int y)
        {
            Implementation.UpdateGauge(gauge, x, y);
        }
        public string GetStatusString()
        {
          return Implementation.GetStatusString();
        }
        /// <summary>
        /// aRecalcTargetLength defaults to true, so PrepareTracks() and PrepareTracks(true) make
        /// the same native call.
        /// </summary>
        public void PrepareTracks(bool aRecalcTargetLength = true)
        {
            Implementation.PrepareTracks(aRecalcTargetLength);
        }
        public void CommitTracksChange()
        {
            Implementation.CommitTracksChange();
        }
        public bool IsBoundingPolygonValid()
        {
          return Implementation.IsBoundingPolygonValid();
        }
        public void CancelTracksChange()
        {
            Implementation.CancelTracksChange();
        }
        public void RebuildSourceNet()
        {
            Implementation.RebuildSourceNet();
        }
        /// <summary>
        /// Begin and End are separate calls. The bool that End takes is supplied by the caller and
        /// is not tied here to the value Begin returned.
        /// </summary>
        public bool BeginApplyNewParamsFromPrimitive(Primitive aPrimitive)
        {
          return Implementation.BeginApplyNewParamsFromPrimitive(aPrimitive == null ? null : aPrimitive.Implementation);
        }
        public void EndApplyNewParamsFromPrimitive(bool aNeedsToRebuild)
        {
            Implementation.EndApplyNewParamsFromPrimitive(aNeedsToRebuild);
        }
        public bool UpdateNetByPrimitive(Primitive aPrimitive)
        {
          return Implementation.UpdateNetByPrimitive(aPrimitive == null ? null : aPrimitive.Implementation);
        }
        public bool UpdateLayerByPrimitive(Primitive aPrimitive)
        {
          return Implementation.UpdateLayerByPrimitive(aPrimitive == null ? null : aPrimitive.Implementation);
        }
        public void ViewManager_UpdateNetLengthsByNet()
        {
            Implementation.ViewManager_UpdateNetLengthsByNet();
        }
        /// <summary>
        /// Both nets are unwrapped independently, so either one may be null on its own.
        /// </summary>
        public void ExchangeNetInside(Group aOldNet, Group aNewNet)
        {
            Implementation.ExchangeNetInside(aOldNet == null ? null : aOldNet.Implementation, aNewNet == null ? null : aNewNet.Implementation);
        }
        public bool IsAccordionValid()
        {
          return Implementation.IsAccordionValid();
        }
        public void SetActualMatchedLengthRuleField(RT_PCB.IPCB_MatchedNetLengthsConstraint aRule)
        {
            Implementation.SetActualMatchedLengthRuleField(aRule);
        }
        public void Rebuild()
        {
            Implementation.Rebuild();
        }
        /// <summary>
        /// Unlike Rebuild, this variant returns the native bool result to the caller.
        /// </summary>
        public bool RebuildAfterSettingChanged()
        {
          return Implementation.RebuildAfterSettingChanged();
        }
        /// <summary>
        /// The count and the indexed accessors are separate native calls. GetSegmentToTune and
        /// SegmentsToTuneAt pass their index straight through, and this layer never checks it
        /// against the count.
        /// </summary>
        public int SegmentsToTuneCount()
        {
          return Implementation.SegmentsToTuneCount();
        }
        /// <summary>
        /// The four coordinates come back through the out parameters that the native call fills.
        /// </summary>
        public void GetSegmentToTune(int aIndex, out int x1, out int y1, out int x2, out int y2)
        {
            Implementation.GetSegmentToTune(aIndex, out x1, out y1, out x2, out y2);
        }
        /// <summary>
        /// exportNet defaults to false. The track is unwrapped, with null staying null, and the
        /// prefix passes unchanged.
        /// </summary>
        public void Export_Track(RT_ParameterList.IParameterList parameters, Track p, string prefix, bool exportNet = false)
        {
            Implementation.Export_Track(parameters, p == null ? null : p.Implementation, prefix, exportNet);
        }
        public void Export_Arc(RT_ParameterList.IParameterList parameters, Arc p, string prefix, bool exportNet = false)
        {
            Implementation.Export_Arc(parameters, p == null ? null : p.Implementation, prefix, exportNet);
        }
        /// <summary>
        /// The native import fills a native primitive through its own out parameter, which is then
        /// wrapped for the caller. The bool result is returned as is, and aPrimitive is assigned on
        /// every path, including when the result is false.
        /// </summary>
        public bool Import_Track(RT_ParameterList.IParameterList parameters, string aPrefix, Group aNet, out Primitive aPrimitive)
        {
          Datalib0_intf.IPrimitiveImplementation aPrimitivecpp;
          bool r;
          r =   Implementation.Import_Track(parameters, aPrefix, aNet == null ? null : aNet.Implementation, out aPrimitivecpp);
        aPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(aPrimitivecpp);
          return r;
        }
        /// <summary>
        /// Same pattern as Import_Track, for arcs.
        /// </summary>
        public bool Import_Arc(RT_ParameterList.IParameterList parameters, string aPrefix, Group aNet, out Primitive aPrimitive)
        {
          Datalib0_intf.IPrimitiveImplementation aPrimitivecpp;
          bool r;
          r =   Implementation.Import_Arc(parameters, aPrefix, aNet == null ? null : aNet.Implementation, out aPrimitivecpp);
        aPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(aPrimitivecpp);
          return r;
        }
        /// <summary>
        /// Same pattern as Import_Track, for any primitive.
        /// </summary>
        public bool Import_Prim(RT_ParameterList.IParameterList parameters, string aPrefix, Group aNet, out Primitive aPrimitive)
        {
          Datalib0_intf.IPrimitiveImplementation aPrimitivecpp;
          bool r;
          r =   Implementation.Import_Prim(parameters, aPrefix, aNet == null ? null : aNet.Implementation, out aPrimitivecpp);
        aPrimitive = BaseWrapper.GetManagedWrapper<Primitive>(aPrimitivecpp);
          return r;
        }
        public void EnsureSettingsControllerCreated(bool aIsDiffPair)
        {
            Implementation.EnsureSettingsControllerCreated(aIsDiffPair);
        }
        /// <summary>
        /// The primitive is unwrapped, with null staying null, and the net name string passes
        /// through unchanged.
        /// </summary>
        public void AddToPrimitiveToNetMap(Primitive aPrimitive, string aNetName)
        {
            Implementation.AddToPrimitiveToNetMap(aPrimitive == null ? null : aPrimitive.Implementation, aNetName);
        }
        /// <summary>
        /// Count, indexed read, clear and add for the accordion list each make one native call.
        /// Nothing is cached on the managed side, so a count read after AddToAccordionList or
        /// AccordionListClear reads the current native state.
        /// </summary>
        public int AccordionListCount()
        {
          return Implementation.AccordionListCount();
        }
        public Primitive AccordionListAt(int aIndex)
        {
          return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.AccordionListAt(aIndex));
        }
        public void AccordionListClear()
        {
            Implementation.AccordionListClear();
        }
        public void AddToAccordionList(Primitive aPrimitive)
        {
            Implementation.AddToAccordionList(aPrimitive == null ? null : aPrimitive.Implementation);
        }
        public Primitive SegmentsToTuneAt(int aIndex)
        {
          return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.SegmentsToTuneAt(aIndex));
        }
        public void SegmentsToTuneClear()
        {
            Implementation.SegmentsToTuneClear();
        }
        public void AddToSegmentsToTune(Primitive aPrimitive)
        {
            Implementation.AddToSegmentsToTune(aPrimitive == null ? null : aPrimitive.Implementation);
        }
        /// <summary>
        /// The delegate is wrapped by ItemFuncMethodWrapper.Create before crossing over, so the
        /// native side receives that wrapper object rather than the delegate itself.
        /// </summary>
        public void ProcessAccordionList(ItemFuncMethod aProc)
        {
            Implementation.ProcessAccordionList(Melnotro.Pcb.DataModel.Wrappers.ItemFuncMethodWrapper.Create(aProc));
        }
        public void SetTuningTypeInternal()
        {
            Implementation.SetTuningTypeInternal();
        }
        public void RebuildBoundingPolygon()
        {
            Implementation.RebuildBoundingPolygon();
        }
        public void AdjustAccordionMaker()
        {
            Implementation.AdjustAccordionMaker();
        }
        public void CalculateAccordion()
        {
            Implementation.CalculateAccordion();
        }
        public void InvalidateDynamicPrimitives()
        {
            Implementation.InvalidateDynamicPrimitives();
        }
        public bool HasActualPrimitives()
        {
          return Implementation.HasActualPrimitives();
        }
        public void OnStart()
        {
            Implementation.OnStart();
        }
        public void CommitChanges()
        {
            Implementation.CommitChanges();
        }
        public void CancelChanges()
        {
            Implementation.CancelChanges();
        }
        public void UpdateObject()
        {
            Implementation.UpdateObject();
        }
        public void OnSettingsChanged()
        {
            Implementation.OnSettingsChanged();
        }
        public void RemovePrimList()
        {
            Implementation.RemovePrimList();
        }
        public void ResetAccordion()
        {
            Implementation.ResetAccordion();
        }
        public void RemoveRedundancy()
        {
            Implementation.RemoveRedundancy();
        }
        public void ReverseStartEnd()
        {
            Implementation.ReverseStartEnd();
        }
        /// <summary>
        /// The layer is a native layer wrapper and passes through unchanged.
        /// </summary>
        public void UpdateLayer(RT_PCB.TV7_LayerWrapper aLayer)
        {
            Implementation.UpdateLayer(aLayer);
        }
        public double GetState_Current()
        {
          return Implementation.GetState_Current();
        }
        public double GetState_Resistance()
        {
          return Implementation.GetState_Resistance();
        }
        /// <summary>
        /// Serialize and Deserialize work on plain strings. Producing and parsing the format happen
        /// on the native side, and this layer does no format handling.
        /// </summary>
        public string Serialize()
        {
          return Implementation.Serialize();
        }
        public void Deserialize(string aData)
        {
            Implementation.Deserialize(aData);
        }
        public string HashedState()
        {
          return Implementation.HashedState();
        }
        public string GetState_CentralLineData()
        {
          return Implementation.GetState_CentralLineData();
        }
        public string GetState_BoundingPolygonData()
        {
          return Implementation.GetState_BoundingPolygonData();
        }

        /// <summary>
        /// The public properties below only delegate to the private helpers above. A set reaches
        /// the native object at once, with no caching on the managed side.
        /// </summary>
        public int StartX
        {
            get
            {
                return GetPorperty_StartX();
            }
            set
            {
                SetProperty_StartX(value);
            }
        }

        public int StartY
        {
            get
            {
                return GetProperty_StartY();
            }
            set
            {
                SetProperty_StartY(value);
            }
        }

        public int EndX
        {
            get
            {
                return GetPrperty_EndX();
            }
            set
            {
                SetProperty_EndX(value);
            }
        }

        public int EndY
        {
            get
            {
                return GetProperty_EndY();
            }
            set
            {
                SetProperty_EndY(value);
            }
        }

        public RT_PCB.IPCB_AccordionMakerSettings SettingsController
        {
            get
            {
                return GetProperty_SettingsController();
            }
            set
            {
                SetProperty_SettingsController(value);
            }
        }

        public PolygonalShape BoundingPolygon
        {
            get
            {
                return GetProperty_BoundingPolygon();
            }
            set
            {
                SetProperty_BoundingPolygon(value);
            }
        }

        public int LeftSegmentInd
        {
            get
            {
                return GetProperty_LeftSegmentInd();
            }
            set
            {
                SetProperty_LeftSegmentInd(value);
            }
        }

        public int RightSegmentInd
        {
            get
            {
                return GetProperty_RightSegmentInd();
            }
            set
            {
                SetProperty_RightSegmentInd(value);
            }
        }

        public bool Editing
        {
            get
            {
                return GetProperty_Editing();
            }
            set
            {
                SetProperty_Editing(value);
            }
        }

        public Container SegmentsToTune
        {
            get
            {
                return GetProperty_SegmentsToTune();
            }
            set
            {
                SetProperty_SegmentsToTune(value);
            }
        }

        public System.IntPtr MakerList
        {
            get
            {
                return GetProperty_MakerList();
            }
            set
            {
                SetProperty_MakerList(value);
            }
        }

        public Primitive SeedPrimitive
        {
            get
            {
                return GetProperty_SeedPrimitive();
            }
            set
            {
                SetSeedPrimitive(value);
            }
        }
        public PolygonalShape CentralLine
        {
            get
            {
                return GetProperty_CentralLine();
            }
            set
            {
                SetProperty_CentralLine(value);
            }
        }

        public bool Valid
        {
            get
            {
                return GetProperty_Valid();
            }
            set
            {
                SetProperty_Valid(value);
            }
        }

        public bool Internal
        {
            get
            {
                return GetProperty_Internal();
            }
            set
            {
                SetProperty_Internal(value);
            }
        }

        public Board UnionBoard
        {
            get
            {
                return GetProperty_UnionBoard();
            }
            set
            {
                SetProperty_UnionBoard(value);
            }
        }

        /// <summary>
        /// Read-only, because no setter exists for the tunable segment list.
        /// </summary>
        public AbstractTunableSegmentList TunableSegmentList
        {
            get
            {
                return GetProperty_TunableSegmentList();
            }
        }

        /// <summary>
        /// Hides the inherited Implementation with one typed to this class's native interface. The
        /// cast throws InvalidCastException if the stored implementation is of another type, and a
        /// null field yields null.
        /// </summary>
        internal new AbstractAccordionObject_intf.IAbstractAccordionObjectImplementation Implementation
        {
            get
            {
                return (AbstractAccordionObject_intf.IAbstractAccordionObjectImplementation)implementation;
            }
        }
    }
}
