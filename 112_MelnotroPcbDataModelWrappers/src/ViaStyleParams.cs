/*
 * Keeps a via style in a native object and forwards every access to it: pad mode, per-layer
 * diameters, hole diameter, tenting flags and solder mask expansion settings. A style can be built
 * from a mode, a size table and a hole size, and it can be copied, compared, replicated and moved
 * to or from a parameter list in given display units. Each property is a thin shell over a public
 * Get/Set pair, so both paths reach the same native value.
 */
using System;

using PCBDataModel.Interfaces;
using Rtpcb;

namespace Melnotro.Pcb.DataModel.Wrappers {
    public class ViaStyleParams : BaseWrapper {
        public ViaStyleParams() : base(false, false) {
            // The native object must exist before InitAfterCreation, because Implementation only
            // casts the field that CreateImplementation assigns.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>
        /// The size table is reduced to its native object, or null. The native initialiser then
        /// receives mode, sizes and hole size in one call.
        /// </summary>
        public ViaStyleParams(RT_PCB.TPadMode aMode, LayerToCoordWrapper aSizes, int aHoleSize) : base(false, false) {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aMode, aSizes?.Implementation, aHoleSize);
        }

        /// <summary>
        /// Creates no native object, so every forwarding member throws until the field is assigned.
        /// CreateDefault uses this path.
        /// </summary>
        protected ViaStyleParams(bool dummy1, bool dummy2) : base(false, false) {}

        internal new static ViaStyleParams CreateDefault() {
            return new ViaStyleParams(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() {
            implementation = NativeImplementationFactory.Instance.CreateViaStyleParamsImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// The four copy and comparison members are virtual, so a subclass can change them without
        /// changing their callers. Each passes the target's native object, or null for a null
        /// target.
        /// </summary>
        public virtual void SetState_Default() {
            Implementation.SetState_Default();
        }

        public virtual void CopyTo(ViaStyleParams aTarget) {
            Implementation.CopyTo(aTarget?.Implementation);
        }

        public virtual bool SameAs(ViaStyleParams aTarget) {
            return Implementation.SameAs(aTarget?.Implementation);
        }

        /// <summary>
        /// The native replica is mapped to a managed wrapper before it is returned.
        /// </summary>
        public virtual ViaStyleParams Replicate() {
            return GetManagedWrapper<ViaStyleParams>(Implementation.Replicate());
        }

        public int GetMaxDia() {
            return Implementation.GetMaxDia();
        }

        /// <summary>
        /// This overload has no layer argument, and the one below passes the changed layer on. Both
        /// run entirely on the native side.
        /// </summary>
        public void ValidateSizes() {
            Implementation.ValidateSizes();
        }

        public void ValidateSizes(RT_PCB.TV7_LayerWrapper aLayerChanged) {
            Implementation.ValidateSizes(aLayerChanged);
        }

        /// <summary>
        /// Import and Export take the same display units and parameter list. Conversion in both
        /// directions is left to the native side.
        /// </summary>
        public void Import_FromParameters(RT_PCB.TUnit aDisplayUnits, RT_ParameterList.IParameterList aParameters) {
            Implementation.Import_FromParameters(aDisplayUnits, aParameters);
        }

        public void Export_ToParameters(RT_PCB.TUnit aDisplayUnits, RT_ParameterList.IParameterList aParameters) {
            Implementation.Export_ToParameters(aDisplayUnits, aParameters);
        }

        /// <summary>
        /// Each read wraps the native diameter table. A write hands over the table's native object,
        /// so assigning null reaches the native setter as null.
        /// </summary>
        public LayerToCoordWrapper Diameters {
            get {return GetDiameters();}
            set {SetDiameters(value);}
        }

        public LayerToCoordWrapper GetDiameters() {
            return GetManagedWrapper<LayerToCoordWrapper>(Implementation.GetDiameters());
        }

        public void SetDiameters(LayerToCoordWrapper aValue) {
            Implementation.SetDiameters(aValue?.Implementation);
        }

        public RT_PCB.TPadMode Mode {
            get {return GetMode();}
            set {SetMode(value);}
        }

        public RT_PCB.TPadMode GetMode() {
            return Implementation.GetMode();
        }

        public void SetMode(RT_PCB.TPadMode aValue) {
            Implementation.SetMode(aValue);
        }

        public int HoleDia {
            get {return GetHoleDia();}
            set {SetHoleDia(value);}
        }

        public int GetHoleDia() {
            return Implementation.GetHoleDia();
        }

        public void SetHoleDia(int aValue) {
            Implementation.SetHoleDia(aValue);
        }

        /// <summary>
        /// Top and bottom tenting are independent native flags. Setting one does not affect the
        /// other here.
        /// </summary>
        public bool TentingTop {
            get {return GetTentingTop();}
            set {SetTentingTop(value);}
        }

        public bool GetTentingTop() {
            return Implementation.GetTentingTop();
        }

        public void SetTentingTop(bool aValue) {
            Implementation.SetTentingTop(aValue);
        }

        public bool TentingBottom {
            get {return GetTentingBottom();}
            set {SetTentingBottom(value);}
        }

        public bool GetTentingBottom() {
            return Implementation.GetTentingBottom();
        }

        public void SetTentingBottom(bool aValue) {
            Implementation.SetTentingBottom(aValue);
        }

        public bool ManualSolderMaskExpantion {
            get {return GetManualSolderMaskExpantion();}
            set {SetManualSolderMaskExpantion(value);}
        }

        public bool GetManualSolderMaskExpantion() {
            return Implementation.GetManualSolderMaskExpantion();
        }

        public void SetManualSolderMaskExpantion(bool aValue) {
            Implementation.SetManualSolderMaskExpantion(aValue);
        }

        public bool SolderMaskExpansionFromHoleEdge {
            get {return GetSolderMaskExpansionFromHoleEdge();}
            set {SetSolderMaskExpansionFromHoleEdge(value);}
        }

        public bool GetSolderMaskExpansionFromHoleEdge() {
            return Implementation.GetSolderMaskExpansionFromHoleEdge();
        }

        public void SetSolderMaskExpansionFromHoleEdge(bool aValue) {
            Implementation.SetSolderMaskExpansionFromHoleEdge(aValue);
        }

        /// <summary>
        /// The top and bottom expansions are stored separately, and UseSeparateExpansions is its
        /// own flag. This class does not tie the three together.
        /// </summary>
        public int SolderMaskExpansion {
            get {return GetSolderMaskExpansion();}
            set {SetSolderMaskExpansion(value);}
        }

        public int GetSolderMaskExpansion() {
            return Implementation.GetSolderMaskExpansion();
        }

        public void SetSolderMaskExpansion(int aValue) {
            Implementation.SetSolderMaskExpansion(aValue);
        }

        public int SolderMaskBottomExpansion {
            get {return GetSolderMaskBottomExpansion();}
            set {SetSolderMaskBottomExpansion(value);}
        }

        public int GetSolderMaskBottomExpansion() {
            return Implementation.GetSolderMaskBottomExpansion();
        }

        public void SetSolderMaskBottomExpansion(int aValue) {
            Implementation.SetSolderMaskBottomExpansion(aValue);
        }

        public bool UseSeparateExpansions {
            get {return GetUseSeparateExpansions();}
            set {SetUseSeparateExpansions(value);}
        }

        public bool GetUseSeparateExpansions() {
            return Implementation.GetUseSeparateExpansions();
        }

        public void SetUseSeparateExpansions(bool aValue) {
            Implementation.SetUseSeparateExpansions(aValue);
        }

        /// <summary>
        /// A plain cast of the base field: null yields null, and another implementation type throws
        /// InvalidCastException when this property is read.
        /// </summary>
        internal ViaStyleParams_intf.IViaStyleParamsImplementation Implementation => (ViaStyleParams_intf.IViaStyleParamsImplementation)implementation;
    }
}
