/*
 * Wraps design-rule objects for test point style and usage (plain and assembly variants),
 * unconnected pins, modified polygons, vias under SMD pads, wirebonds and Z-axis clearance. Each
 * concrete class builds its backing object in CreateImplementation through
 * NativeImplementationFactory, registers itself on it with SetManagedWrapper, then runs
 * InitAfterCreation, either bare or with a data model primitive. No class here keeps state of its
 * own: properties and methods forward to the implementation, unwrapping wrapper arguments on the
 * way in and rewrapping one returned primitive on the way out. The (bool, bool) constructors skip
 * creation, so subclasses and CreateDefault decide when an implementation appears.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Melnotro.Dxp.Interfaces;
using pcb.datamodel;
using PCBDataLib.PCB_Common.API;

using Melnotro.Edp.Classes;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Primitive;
using ConnectivityModel;
using Datalib1;
using Datalib1_intf;
using Datalib1_intf.Melnotro.PcbDatalib;
using Datalib2;
using Datalib2_intf;
using Melnotro.Pcb.DataModel.Net.Common;

using MelnotroComponent;
using MelnotroComponent_intf;

using EDBTools;
using Rule_BGA_modifiedSpanRowColumn_intf;
using Pad_DX_intf;
using DashedLinePattern_intf;
using Thermal_intf;
using PCBDataLib;
using Datalib0_intf;
using RT_PCB;
using BaseImplementation_intf;
using Rule_TestpointStyle_intf;
using Rule_TestPointUsage_intf;
using Rule_UnconnectedPin_intf;
using Rule_UnpouredPolygon_intf;
using Rule_ViasUnderSMD_intf;
using Rule_Wirebond_intf;
using Rule_ZAxisClearance_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Shared surface for both test point style rules. It does not override CreateImplementation,
    /// so the concrete subclass chooses which factory object backs it, and every member here
    /// reaches that object through the base-interface view returned by Implementation.
    /// </summary>
    public abstract class TestPointStyleRuleBase : Rule
    {
        #region Constructors
        /// <summary>
        /// InvokeCreateImplementation runs before InitAfterCreation so that Implementation is not
        /// read before an object exists to initialise. Because the class is abstract, the factory
        /// call itself comes from the subclass override.
        /// </summary>
        public TestPointStyleRuleBase() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Same two steps as the parameterless constructor, except that InitAfterCreation receives
        /// an existing data model primitive, so the implementation is set up from that primitive
        /// instead of bare.
        /// </summary>
        public TestPointStyleRuleBase(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Creates and initialises nothing, and neither flag is read. Subclass constructors chain
        /// here so that creation happens once, in the subclass. If they chained to a public
        /// constructor instead, the implementation would be created and initialised twice.
        /// </summary>
        protected TestPointStyleRuleBase(bool dummy1, bool dummy2) : base(false, false) { }
        #endregion

        /// <summary>
        /// Maps to the implementation's AllowedSideSet state, whose name differs from the
        /// property's. Nothing is cached in this class, so each get or set of this and every
        /// property below reaches the implementation.
        /// </summary>
        public TTestpointAllowedSideSet AllowedSide
        {
            get => GetState_AllowedSideSet();
            set => SetState_AllowedSideSet(value);
        }
        public bool TestpointUnderComponent
        {
            get => GetState_TestpointUnderComponent();
            set => SetState_TestpointUnderComponent(value);
        }
        /// <summary>
        /// MinSize, MaxSize and PreferedSize are forwarded separately and as given; no ordering
        /// between them, such as min not above max, is enforced on this side.
        /// </summary>
        public int MinSize
        {
            get => GetState_MinSize();
            set => SetState_MinSize(value);
        }
        public int MaxSize
        {
            get => GetState_MaxSize();
            set => SetState_MaxSize(value);
        }
        public int PreferedSize
        {
            get => GetState_PreferedSize();
            set => SetState_PreferedSize(value);
        }
        /// <summary>
        /// The hole-size trio works the same way as the shape sizes above: three independent values
        /// with no cross-check in the wrapper.
        /// </summary>
        public int MinHoleSize
        {
            get => GetState_MinHoleSize();
            set => SetState_MinHoleSize(value);
        }
        public int MaxHoleSize
        {
            get => GetState_MaxHoleSize();
            set => SetState_MaxHoleSize(value);
        }
        public int PreferedHoleSize
        {
            get => GetState_PreferedHoleSize();
            set => SetState_PreferedHoleSize(value);
        }
        /// <summary>
        /// UseGrid and TestpointGrid are stored independently; setting one does not change the
        /// other here, so switching the grid off keeps the grid value.
        /// </summary>
        public bool UseGrid
        {
            get => GetState_UseGrid();
            set => SetState_UseGrid(value);
        }
        public int TestpointGrid
        {
            get => GetState_TestpointGrid();
            set => SetState_TestpointGrid(value);
        }

        /// <summary>
        /// The grid origin travels as a TCoordPointWrapper in both directions and is passed on as
        /// is, unlike Primitive arguments, which are unwrapped to their implementations.
        /// </summary>
        public TCoordPointWrapper TpGridOrigin
        {
            get => GetState_TpGridOrigin();
            set => SetState_TpGridOrigin(value);
        }
        public int TpGridTol
        {
            get => GetState_TpGridTol();
            set => SetState_TpGridTol(value);
        }
        public int TpMinSpacing
        {
            get => GetState_TpMinSpacing();
            set => SetState_TpMinSpacing(value);
        }
        public int TpCompBodyClearance
        {
            get => GetState_TpCompBodyClearance();
            set => SetState_TpCompBodyClearance(value);
        }

        /// <summary>
        /// The three clearance values below are plain integers forwarded one to one, with no sign
        /// or range check on this side.
        /// </summary>
        public int TpBoardEdgeClearance
        {
            get => GetState_TpBoardEdgeClearance();
            set => SetState_TpBoardEdgeClearance(value);
        }

        public int TpPadHoleCenterClearance
        {
            get => GetState_TpPadHoleCenterClearance();
            set => SetState_TpPadHoleCenterClearance(value);
        }

        public int TpViaHoleCenterClearance
        {
            get => GetState_TpViaHoleCenterClearance();
            set => SetState_TpViaHoleCenterClearance(value);
        }

        #region Methods

        /// <summary>
        /// Private helpers, one per state value, each a single call to the implementation; the
        /// public properties above go through them.
        /// </summary>
        private TTestpointAllowedSideSet GetState_AllowedSideSet()
        {
            return Implementation.GetState_AllowedSideSet();
        }
        private int GetState_MaxHoleSize()
        {
            return Implementation.GetState_MaxHoleSize();
        }
        private int GetState_MaxSize()
        {
            return Implementation.GetState_MaxSize();
        }
        private int GetState_MinHoleSize()
        {
            return Implementation.GetState_MinHoleSize();
        }
        private int GetState_MinSize()
        {
            return Implementation.GetState_MinSize();
        }
        private int GetState_PreferedHoleSize()
        {
            return Implementation.GetState_PreferedHoleSize();
        }
        private int GetState_PreferedSize()
        {
            return Implementation.GetState_PreferedSize();
        }
        private int GetState_TestpointGrid()
        {
            return Implementation.GetState_TestpointGrid();
        }
        private bool GetState_TestpointUnderComponent()
        {
            return Implementation.GetState_TestpointUnderComponent();
        }
        private int GetState_TpBoardEdgeClearance()
        {
            return Implementation.GetState_TpBoardEdgeClearance();
        }
        private int GetState_TpCompBodyClearance()
        {
            return Implementation.GetState_TpCompBodyClearance();
        }

        /// <summary>
        /// Returns whatever TCoordPointWrapper the implementation hands back, without wrapping or
        /// copying it here.
        /// </summary>
        private TCoordPointWrapper GetState_TpGridOrigin()
        {
            return Implementation.GetState_TpGridOrigin();
        }

        private int GetState_TpGridTol()
        {
            return Implementation.GetState_TpGridTol();
        }
        private int GetState_TpMinSpacing()
        {
            return Implementation.GetState_TpMinSpacing();
        }
        private int GetState_TpPadHoleCenterClearance()
        {
            return Implementation.GetState_TpPadHoleCenterClearance();
        }
        private int GetState_TpViaHoleCenterClearance()
        {
            return Implementation.GetState_TpViaHoleCenterClearance();
        }
        private bool GetState_UseGrid()
        {
            return Implementation.GetState_UseGrid();
        }
        /// <summary>
        /// Setters pass values straight through, with no validation, clamping or change
        /// notification in the wrapper.
        /// </summary>
        private void SetState_AllowedSideSet(TTestpointAllowedSideSet aValue)
        {
            Implementation.SetState_AllowedSideSet(aValue);
        }
        private void SetState_MaxHoleSize(int aValue)
        {
            Implementation.SetState_MaxHoleSize(aValue);
        }
        private void SetState_MaxSize(int aValue)
        {
            Implementation.SetState_MaxSize(aValue);
        }
        private void SetState_MinHoleSize(int aValue)
        {
            Implementation.SetState_MinHoleSize(aValue);
        }
        private void SetState_MinSize(int aValue)
        {
            Implementation.SetState_MinSize(aValue);
        }
        private void SetState_PreferedHoleSize(int aValue)
        {
            Implementation.SetState_PreferedHoleSize(aValue);
        }
        private void SetState_PreferedSize(int aValue)
        {
            Implementation.SetState_PreferedSize(aValue);
        }
        private void SetState_TestpointGrid(int aValue)
        {
            Implementation.SetState_TestpointGrid(aValue);
        }
        private void SetState_TestpointUnderComponent(bool aValue)
        {
            Implementation.SetState_TestpointUnderComponent(aValue);
        }
        private void SetState_TpBoardEdgeClearance(int aValue)
        {
            Implementation.SetState_TpBoardEdgeClearance(aValue);
        }
        private void SetState_TpCompBodyClearance(int aValue)
        {
            Implementation.SetState_TpCompBodyClearance(aValue);
        }
        private void SetState_TpGridOrigin(TCoordPointWrapper aValue)
        {
            Implementation.SetState_TpGridOrigin(aValue);
        }
        private void SetState_TpGridTol(int aValue)
        {
            Implementation.SetState_TpGridTol(aValue);
        }
        private void SetState_TpMinSpacing(int aValue)
        {
            Implementation.SetState_TpMinSpacing(aValue);
        }
        private void SetState_TpPadHoleCenterClearance(int aValue)
        {
            Implementation.SetState_TpPadHoleCenterClearance(aValue);
        }
        private void SetState_TpViaHoleCenterClearance(int aValue)
        {
            Implementation.SetState_TpViaHoleCenterClearance(aValue);
        }
        private void SetState_UseGrid(bool aValue)
        {
            Implementation.SetState_UseGrid(aValue);
        }

        /// <summary>
        /// Each PadOrViaSatisfies check passes the primitive's implementation rather than the
        /// wrapper. A null primitive reaches the implementation as null instead of throwing here,
        /// and the layer set is forwarded unchanged.
        /// </summary>
        public bool PadOrViaSatisfiesSizes(Primitive aPrim, IPCB_LayerSet aLayerSet)
        {
            return Implementation.PadOrViaSatisfiesSizes(aPrim?.Implementation, aLayerSet);
        }

        public bool PadOrViaSatisfiesShapeSize(Primitive aPrim, IPCB_LayerSet aLayerSet)
        {
            return Implementation.PadOrViaSatisfiesShapeSize(aPrim?.Implementation, aLayerSet); 
        }

        /// <summary>
        /// Takes no layer set, unlike the size and shape-size checks, so only the primitive's
        /// implementation is passed.
        /// </summary>
        public bool PadOrViaSatisfiesHoleSize(Primitive aPrim)
        {
            return Implementation.PadOrViaSatisfiesHoleSize(aPrim?.Implementation);
        }

        public bool PadOrViaSatisfiesStyleAndSide(Primitive aPrim, IPCB_LayerSet aLayerSet)
        {
            return Implementation.PadOrViaSatisfiesStyleAndSide(aPrim?.Implementation, aLayerSet);
        }
         
        /// <summary>
        /// The only check that takes no primitive: the layer set alone is tested against the rule's
        /// allowed sides by the implementation.
        /// </summary>
        public bool LayersSatisfySides(IPCB_LayerSet aLayerSet)
        {
            return Implementation.LayersSatisfySides(aLayerSet);
        }

        public bool PadOrViaAccommodatesSides(Primitive aPrim, IPCB_LayerSet aLayerSet)
        {
            return Implementation.PadOrViaAccommodatesSides(aPrim?.Implementation, aLayerSet);
        }


        public bool PadOrViaSatisfiesGrid(Primitive aPrim)
        {
            return Implementation.PadOrViaSatisfiesGrid(aPrim?.Implementation);
        }

        /// <summary>
        /// The implementation reports the offending primitive as an IPrimitiveImplementation. It is
        /// cast to IBaseImplementation so that BaseWrapper.GetManagedWrapper can map it to a
        /// Primitive wrapper, and callers never see the native type.
        /// </summary>
        public bool PadOrViaSatisfiesUnderComponent(Primitive aPrim, IPCB_LayerSet aLayerSet, out Primitive violPrim)
        {
            bool res = Implementation.PadOrViaSatisfiesUnderComponent(aPrim?.Implementation, aLayerSet, out IPrimitiveImplementation impPrim);
            // violPrim is assigned on every call, whatever res is, so callers should interpret it
            // together with the returned result.
            violPrim = BaseWrapper.GetManagedWrapper<Primitive>((IBaseImplementation)impPrim);
            return res;
        }

        /// <summary>
        /// aViolators is passed as its implementation, so the implementation receives the object
        /// behind the caller's container; a null container forwards null.
        /// </summary>
        public bool PadOrViaSatisfiesMinSpacing(Primitive aPrim, IPCB_LayerSet aLayerSet, ListContainer aViolators)
        {
            return Implementation.PadOrViaSatisfiesMinSpacing(aPrim?.Implementation, aLayerSet, aViolators?.Implementation);
        }

        public bool PadOrViaSatisfiesCompBodyClearance(Primitive aPrim, IPCB_LayerSet aLayerSet, ListContainer aViolators)
        {
            return Implementation.PadOrViaSatisfiesCompBodyClearance(aPrim?.Implementation, aLayerSet, aViolators?.Implementation);   
        }

        /// <summary>
        /// Takes only the primitive; no layer set or violator container is involved in this check.
        /// </summary>
        public bool PadOrViaSatisfiesBoardEdgeClearance(Primitive aPrim)
        {
            return Implementation.PadOrViaSatisfiesBoardEdgeClearance(aPrim?.Implementation); 
        }

        /// <summary>
        /// Like the spacing and body-clearance checks, but it also forwards aTestObjectId unchanged
        /// alongside the layer set and violator container.
        /// </summary>
        public bool PadOrViaSatisfiesHoleClearance(Primitive aPrim, IPCB_LayerSet aLayerSet, ListContainer aViolators, TObjectId aTestObjectId)
        {
            return Implementation.PadOrViaSatisfiesHoleClearance(aPrim?.Implementation, aLayerSet, aViolators?.Implementation, aTestObjectId);
        }

        /// <summary>
        /// Forwards the integer mask as given; how its bits map to the rule scope is decided by the
        /// implementation.
        /// </summary>
        public void ConvertLegacySideIntoRuleScope(int legacyAllowedSideMask)
        {
            Implementation.ConvertLegacySideIntoRuleScope(legacyAllowedSideMask);
        }

        #endregion

        #region Implementation Type
        /// <summary>
        /// Hides the base Implementation with a typed view of the shared implementation field. The
        /// cast throws InvalidCastException if the field holds an object that lacks this interface,
        /// and a null field gives null.
        /// </summary>
        internal new ITestPointStyleRuleBaseImplementation Implementation => (ITestPointStyleRuleBaseImplementation)implementation;
        #endregion

    }

    /// <summary>
    /// Concrete test point style rule. Its public constructors chain to the base's non-creating
    /// constructor and do creation here, so its own CreateImplementation and typed Implementation
    /// are the ones used.
    /// </summary>
    public class TestPointStyleRule : TestPointStyleRuleBase
    {
        #region Constructors

        /// <summary>
        /// InitAfterCreation here is called through this class's typed Implementation, not the base
        /// view.
        /// </summary>
        public TestPointStyleRule() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public TestPointStyleRule(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Empty body, so no implementation is created through this path; it exists for
        /// CreateDefault and for further subclasses.
        /// </summary>
        protected TestPointStyleRule(bool dummy1, bool dummy2)
            : base(false, false)
        {

        }

        /// <summary>
        /// Produces a wrapper with no implementation created or initialised by this call, because
        /// it uses the (bool, bool) constructor.
        /// </summary>
        internal static TestPointStyleRule CreateDefault()
        {
            return new TestPointStyleRule(false, false);
        }

        #endregion

        /// <summary>
        /// Asks the factory for a new test point style rule object, passing IntPtr.Zero, then
        /// registers this wrapper on it before storing and returning it. The registration lets a
        /// returned implementation be mapped back to this wrapper, as
        /// PadOrViaSatisfiesUnderComponent does for primitives.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateTestPointStyleRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        #region Implementation Type
        internal new ITestPointStyleRuleImplementation Implementation => (ITestPointStyleRuleImplementation)implementation;
        #endregion
    }

    /// <summary>
    /// Same construction pattern as TestPointStyleRule but backed by the assembly test point style
    /// object from the factory; all rule values and checks come from the base class.
    /// </summary>
    public class AssyTestPointStyleRule : TestPointStyleRuleBase
    {
        #region Constructors
        public AssyTestPointStyleRule() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public AssyTestPointStyleRule(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected AssyTestPointStyleRule(bool dummy1, bool dummy2)
            : base(false, false)
        {

        }

        /// <summary>
        /// Skips creation just like TestPointStyleRule.CreateDefault, but returns the assembly
        /// variant.
        /// </summary>
        internal static AssyTestPointStyleRule CreateDefault()
        {
            return new AssyTestPointStyleRule(false, false);
        }
        #endregion


        protected override IBaseImplementation CreateImplementation()
        {
            // Only the factory method differs from TestPointStyleRule; registration with
            // SetManagedWrapper follows the same order.
            implementation = NativeImplementationFactory.Instance.CreateAssyTestPointStyleRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        #region Implementation Type
        /// <summary>
        /// Typed view used by this class's constructors for InitAfterCreation.
        /// </summary>
        internal new IAssyTestPointStyleRuleImplementation Implementation => (IAssyTestPointStyleRuleImplementation)implementation;
        #endregion

    }

    /// <summary>
    /// Shared surface for the plain and assembly test point usage rules, holding the Valid setting
    /// and the AllowMultipleOnNet flag. Like the style base, it leaves CreateImplementation to the
    /// subclass.
    /// </summary>
    public abstract class TestPointUsageBase : Rule
    {
        #region Constructors
        /// <summary>
        /// Create first, then initialise. Subclasses bypass this constructor through the (bool,
        /// bool) overload so that the steps are not repeated.
        /// </summary>
        public TestPointUsageBase() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public TestPointUsageBase(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Does nothing, so subclasses can create their own implementation without a first one
        /// being made here.
        /// </summary>
        protected TestPointUsageBase(bool dummy1, bool dummy2) : base(false, false) { }
        #endregion


        /// <summary>
        /// The TTestpointValid value is passed both ways without conversion.
        /// </summary>
        public TTestpointValid Valid
        {
            get => GetState_Valid();
            set => SetState_Valid(value);
        }

        /// <summary>
        /// Independent of Valid in this wrapper; setting one leaves the other untouched here.
        /// </summary>
        public bool AllowMultipleOnNet
        {
            get => GetState_AllowMultipleOnNet();
            set => SetState_AllowMultipleOnNet(value);
        }

        #region Methods
        /// <summary>
        /// Single-call forwarders used by the two properties above.
        /// </summary>
        private bool GetState_AllowMultipleOnNet()
        {
            return Implementation.GetState_AllowMultipleOnNet();
        }

        private TTestpointValid GetState_Valid()
        {
            return Implementation.GetState_Valid();
        }
        private void SetState_AllowMultipleOnNet(bool aValue)
        {
            Implementation.SetState_AllowMultipleOnNet(aValue);
        }
        private void SetState_Valid(TTestpointValid aValue)
        {
            Implementation.SetState_Valid(aValue);
        }

        #endregion


        #region Implementation Type
        /// <summary>
        /// Typed view of the shared implementation field; the cast fails with InvalidCastException
        /// if the stored object lacks this interface.
        /// </summary>
        internal new ITestPointUsageBaseImplementation Implementation => (ITestPointUsageBaseImplementation)implementation;
        #endregion
    }

    /// <summary>
    /// Concrete plain test point usage rule; all of its settings come from TestPointUsageBase.
    /// </summary>
    public class TestPointUsage : TestPointUsageBase
    {
        #region Constructors
        public TestPointUsage() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public TestPointUsage(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected TestPointUsage(bool dummy1, bool dummy2)
            : base(false, false)
        {

        }

        /// <summary>
        /// Returns an instance on which neither creation nor InitAfterCreation has run.
        /// </summary>
        internal static TestPointUsage CreateDefault()
        {
            return new TestPointUsage(false, false);
        }

        #endregion

        /// <summary>
        /// The factory builds the plain usage object, and this wrapper registers itself on it
        /// before it is stored and returned.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateTestPointUsageImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        #region Implementation Type
        internal new ITestPointUsageImplementation Implementation => (ITestPointUsageImplementation)implementation;
        #endregion
    }

    /// <summary>
    /// Assembly variant of the usage rule, built from the assembly usage factory method with the
    /// same constructor sequence.
    /// </summary>
    public class AssyTestPointUsage : TestPointUsageBase
    {
        #region Constructors
        public AssyTestPointUsage() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        public AssyTestPointUsage(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected AssyTestPointUsage(bool dummy1, bool dummy2)
            : base(false, false)
        {

        }

        /// <summary>
        /// Non-creating instance, like TestPointUsage.CreateDefault.
        /// </summary>
        internal static AssyTestPointUsage CreateDefault()
        {
            return new AssyTestPointUsage(false, false);
        }
        #endregion

        protected override IBaseImplementation CreateImplementation()
        {
            // Only the factory method differs from the plain usage rule.
            implementation = NativeImplementationFactory.Instance.CreateAssyTestPointUsageImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #region Implementation Type
        internal new IAssyTestPointUsageImplementation Implementation => (IAssyTestPointUsageImplementation)implementation;
        #endregion
    }

    /// <summary>
    /// Adds no settings of its own. Beyond what Rule provides, it supplies only its factory-made
    /// implementation and the typed view.
    /// </summary>
    public class UnConnectedPinRule : Rule
    {
        #region Constructors

        public UnConnectedPinRule() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public UnConnectedPinRule(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected UnConnectedPinRule(bool dummy1, bool dummy2) : base(false, false) { }



        /// <summary>
        /// Non-creating instance: neither the factory nor InitAfterCreation runs.
        /// </summary>
        internal static UnConnectedPinRule CreateDefault()
        {
            return new UnConnectedPinRule(false, false);
        }
        #endregion

        protected override IBaseImplementation CreateImplementation()
        {
            // Registers this wrapper on the new object before it is stored and returned, as in
            // every class here.
            implementation = NativeImplementationFactory.Instance.CreateUnConnectedPinRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }
        #region Implementation Type
        internal new IUnConnectedPinRuleImplementation Implementation => (IUnConnectedPinRuleImplementation)implementation;
        #endregion

    }

    /// <summary>
    /// Holds two independent flags, AllowModified and AllowShelved, each read and written directly
    /// on the implementation.
    /// </summary>
    public class ModifiedPolygonRule : Rule
    {
        #region Constructors

        public ModifiedPolygonRule() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public ModifiedPolygonRule(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected ModifiedPolygonRule(bool dummy1, bool dummy2) : base(false, false) { }



        internal static ModifiedPolygonRule CreateDefault()
        {
            return new ModifiedPolygonRule(false, false);
        }
        #endregion

        /// <summary>
        /// The flag helpers are declared ahead of the properties that use them; declaration order
        /// has no effect on behaviour.
        /// </summary>
        private bool GetState_AllowModified()
        {
            return Implementation.GetState_AllowModified();
        }

        private bool GetState_AllowShelved()
        {
            return Implementation.GetState_AllowShelved();
        }

        private void SetState_AllowModified(bool aValue)
        {
            Implementation.SetState_AllowModified(aValue);
        }

        private void SetState_AllowShelved(bool aValue)
        {
            Implementation.SetState_AllowShelved(aValue);
        }

        /// <summary>
        /// Backed by the factory's modified polygon rule object.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateModifiedPolygonRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }


        /// <summary>
        /// Neither flag constrains the other on this side.
        /// </summary>
        public bool AllowModified
        {
            get => GetState_AllowModified();
            set => SetState_AllowModified(value);
        }

        public bool AllowShelved
        {
            get => GetState_AllowShelved();
            set => SetState_AllowShelved(value);
        }

        #region Implementation Type
        internal new IModifiedPolygonRuleImplementation Implementation => (IModifiedPolygonRuleImplementation)implementation;
        #endregion

    }

    /// <summary>
    /// Holds a single Allowed flag, which is forwarded to the implementation on each get and set.
    /// </summary>
    public class ViasUnderSMDConstraint : Rule
    {
        #region Constructors

        public ViasUnderSMDConstraint() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public ViasUnderSMDConstraint(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected ViasUnderSMDConstraint(bool dummy1, bool dummy2) : base(false, false) { }



        /// <summary>
        /// Non-creating instance, like the other CreateDefault methods.
        /// </summary>
        internal static ViasUnderSMDConstraint CreateDefault()
        {
            return new ViasUnderSMDConstraint(false, false);
        }
        #endregion

        private bool GetState_Allowed()
        {
            return Implementation.GetState_Allowed();
        }

        private void SetState_Allowed(bool aValue)
        {
            Implementation.SetState_Allowed(aValue);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // Backed by the factory's vias-under-SMD constraint object.
            implementation = NativeImplementationFactory.Instance.CreateViasUnderSMDConstraintImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }


        public bool Allowed
        {
            get => GetState_Allowed();
            set => SetState_Allowed(value);
        }

        #region Implementation Type
        internal new IViasUnderSMDConstraintImplementation Implementation => (IViasUnderSMDConstraintImplementation)implementation;
        #endregion

    }



    /// <summary>
    /// Holds five integer settings, one double angle and one alignment flag, all forwarded. No
    /// relation between MinWireLength and MaxWireLength is enforced here.
    /// </summary>
    public class WirebondRule : Rule
    {
        #region Constructors

        public WirebondRule() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public WirebondRule(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected WirebondRule(bool dummy1, bool dummy2) : base(false, false) { }



        /// <summary>
        /// Non-creating instance, like the other CreateDefault methods.
        /// </summary>
        internal static WirebondRule CreateDefault()
        {
            return new WirebondRule(false, false);
        }
        #endregion


        private int GetState_WireToWireGap()
        {
            return Implementation.GetState_WireToWireGap();
        }

        private void SetState_WireToWireGap(int aValue)
        {
            Implementation.SetState_WireToWireGap(aValue);
        }

        private int GetState_MinWireLength()
        {
            return Implementation.GetState_MinWireLength();
        }

        private void SetState_MinWireLength(int aValue)
        {
            Implementation.SetState_MinWireLength(aValue);
        }

        private int GetState_MaxWireLength()
        {
            return Implementation.GetState_MaxWireLength();
        }

        private void SetState_MaxWireLength(int aValue)
        {
            Implementation.SetState_MaxWireLength(aValue);
        }

        private int GetState_BondFingerSpace()
        {
            return Implementation.GetState_BondFingerSpace();
        }

        private void SetState_BondFingerSpace(int aValue)
        {
            Implementation.SetState_BondFingerSpace(aValue);
        }

        private int GetState_BondFingerMargin()
        {
            return Implementation.GetState_BondFingerMargin();
        }

        private void SetState_BondFingerMargin(int aValue)
        {
            Implementation.SetState_BondFingerMargin(aValue);
        }

        /// <summary>
        /// Angle is the only floating-point value in this file; it is passed as a double without
        /// rounding or normalisation.
        /// </summary>
        private double GetState_Angle()
        {
            return Implementation.GetState_Angle();
        }

        private void SetState_Angle(double aValue)
        {
            Implementation.SetState_Angle(aValue);
        }
        private bool GetState_BondFingerToWireAlignment()
        {
            return Implementation.GetState_BondFingerToWireAlignment();
        }
        /// <summary>
        /// The parameter is named value rather than aValue, but it is forwarded the same way.
        /// </summary>
        private void SetState_BondFingerToWireAlignment(bool value)
        {
            Implementation.SetState_BondFingerToWireAlignment(value);
        }
        protected override IBaseImplementation CreateImplementation()
        {
            // Backed by the factory's wirebond rule object.
            implementation = NativeImplementationFactory.Instance.CreateWirebondRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// Integer properties below map one to one to the helpers above, with no unit conversion in
        /// the wrapper.
        /// </summary>
        public int WireToWireGap
        {
            get => GetState_WireToWireGap();
            set => SetState_WireToWireGap(value);
        }

        public int MinWireLength
        {
            get => GetState_MinWireLength();
            set => SetState_MinWireLength(value);
        }

        public int MaxWireLength
        {
            get => GetState_MaxWireLength();
            set => SetState_MaxWireLength(value);
        }

        public int BondFingerSpace
        {
            get => GetState_BondFingerSpace();
            set => SetState_BondFingerSpace(value);
        }

        public int BondFingerMargin
        {
            get => GetState_BondFingerMargin();
            set => SetState_BondFingerMargin(value);
        }

        public double Angle
        {
            get => GetState_Angle();
            set => SetState_Angle(value);
        }

        public bool BondFingerToWireAlignment
        {
            get => GetState_BondFingerToWireAlignment();
            set => SetState_BondFingerToWireAlignment(value);
        }
        #region Implementation Type
        internal new IWirebondRuleImplementation Implementation => (IWirebondRuleImplementation)implementation;
        #endregion

    }

    /// <summary>
    /// Exposes one integer clearance value.
    /// </summary>
    public class ZAxisClearanceRule : Rule
    {
        #region Constructors
        public ZAxisClearanceRule() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        public ZAxisClearanceRule(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected ZAxisClearanceRule(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static ZAxisClearanceRule CreateDefault()
        {
            return new ZAxisClearanceRule(false, false);
        }
        #endregion


        /// <summary>
        /// Uses GetProperty_/SetProperty_ calls on the implementation, where other classes here use
        /// GetState_/SetState_.
        /// </summary>
        private int GetProperty_Clearance()
        {
            return Implementation.GetProperty_Clearance();
        }

        private void SetProperty_Clearance(int aValue)
        {
            Implementation.SetProperty_Clearance(aValue);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateZAxisClearanceRuleImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }


        /// <summary>
        /// The public name ZAxisClearance maps to the implementation's Clearance property; renaming
        /// either side requires updating this pair of helpers.
        /// </summary>
        public int ZAxisClearance
        {
            get => GetProperty_Clearance();
            set => SetProperty_Clearance(value);
        }
        #region Implementation Type

        /// <summary>
        /// Typed view used by the constructors and by the Clearance helpers.
        /// </summary>
        internal new IZAxisClearanceRuleImplementation Implementation => (IZAxisClearanceRuleImplementation)implementation;
        #endregion

    }
}
