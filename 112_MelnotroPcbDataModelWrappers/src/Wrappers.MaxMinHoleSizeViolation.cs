/*
 * Wraps native max/min hole-size violation objects in six managed classes, one each for vias, pad
 * slot height, pad slot width, round pad holes, square pad holes and counter holes. The six
 * classes have the same shape and differ only in the factory method they call and the interface
 * they cast to. Each public constructor first builds the native object through
 * CreateImplementation, which also links it to the wrapper, and then runs one InitAfterCreation
 * overload chosen by its parameter list. Rule and primitive arguments are passed as their own
 * Implementation objects. The protected two-flag constructor and CreateDefault skip both steps.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Max/min hole size violation for vias.
    /// </summary>
    public class MaxMinViaHoleSizeViolation : MaxMinHoleSizeViolation
    {
        /// <summary>
        /// Layer-only form: uses the hole-size initializer, which takes the rule, two primitives
        /// and a layer but no violation points or gap.
        /// </summary>
        public MaxMinViaHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            // This has to run before the Init call on the next line. The Implementation property
            // only casts the implementation field, and CreateImplementation is what assigns that
            // field.
            InvokeCreateImplementation();
            // The ?. operator turns a null rule or primitive into a null argument instead of
            // throwing here. How a null is treated is left to the native initializer.
            this.Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aLayer);
        }

        /// <summary>
        /// Clearance-style form with two violation points and a layer. aIsHoleClearanceViolation
        /// defaults to false, so a call that omits it sends false to the initializer.
        /// </summary>
        public MaxMinViaHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            // Same clearance initializer as the gap overload below, called without a gap value.
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// Differs from the overload above only by the int aGap in fourth place, so the argument
        /// types pick the overload. A call of the form (rule, a, b, pt1, pt2, layer) lands above,
        /// and (rule, a, b, 250, pt1, pt2, layer) lands here.
        /// </summary>
        public MaxMinViaHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            // aGap is forwarded unchanged. No range check is made here, so zero or negative gaps
            // reach the native side as given.
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// Generic form with only a rule and two primitives. It uses the base violation
        /// initializer, the same call every class in this document offers.
        /// </summary>
        public MaxMinViaHoleSizeViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        /// <summary>
        /// Even with no arguments, a native implementation is still created and linked before it is
        /// initialized with nothing.
        /// </summary>
        public MaxMinViaHoleSizeViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Wraps an existing data-model primitive. A fresh native implementation is still created
        /// first, and aDMPrimitive is only handed to its InitAfterCreation overload.
        /// </summary>
        public MaxMinViaHoleSizeViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Creates, links and initializes no native object, so the implementation field is not
        /// assigned by this class. Both flags are ignored, and base(false, false) is passed
        /// regardless of their values.
        /// </summary>
        protected MaxMinViaHoleSizeViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Built through the empty protected constructor, so unlike the public constructors nothing
        /// here assigns an implementation. Until something sets the field, Implementation returns
        /// whatever the field holds, cast to the via interface.
        /// </summary>
        internal static MaxMinViaHoleSizeViolation CreateDefault()
        {
            return new MaxMinViaHoleSizeViolation(false, false);
        }

        /// <summary>
        /// Makes the via-specific native object, stores it in the shared implementation field,
        /// links it back to this wrapper, and returns that same object.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinViaHoleSizeViolationImplementation(IntPtr.Zero);
            // Links the native object to this managed wrapper right after the factory returns,
            // before any initializer runs on it.
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Typed view over the shared implementation field. Because it is a direct cast, a field
        /// holding another implementation type throws InvalidCastException, while a null field
        /// gives null.
        /// </summary>
        internal MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation Implementation
        {
            get { return (MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation)this.implementation; }
        }
    }


    /// <summary>
    /// Max/min hole size violation for pads (slot height).
    /// </summary>
    public class MaxMinPadSlotHeightViolation : MaxMinHoleSizeViolation
    {
        /// <summary>
        /// Same layer-only path as the via class, but the initializer runs on the pad slot height
        /// implementation made by this class's CreateImplementation.
        /// </summary>
        public MaxMinPadSlotHeightViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aLayer);
        }

        public MaxMinPadSlotHeightViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// The int aGap in fourth place is all that separates this overload from the one above.
        /// Every other argument is passed through unchanged.
        /// </summary>
        public MaxMinPadSlotHeightViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinPadSlotHeightViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MaxMinPadSlotHeightViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// As with vias, a new native object is created before the data-model primitive is handed
        /// to it.
        /// </summary>
        public MaxMinPadSlotHeightViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MaxMinPadSlotHeightViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Like the via version, returns an instance without creating or initializing any native
        /// object.
        /// </summary>
        internal static MaxMinPadSlotHeightViolation CreateDefault()
        {
            return new MaxMinPadSlotHeightViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // This factory call and the interface used in Implementation are the only things that
            // set this class apart from its five siblings. The constructors are identical.
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinPadSlotHeightViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation Implementation
        {
            // The cast target is the slot height interface. An implementation of any other hole
            // kind in the field fails the cast.
            get { return (MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation)this.implementation; }
        }
    }


    /// <summary>
    /// Max/min hole size violation for pads (slot width).
    /// </summary>
    public class MaxMinPadSlotWidthViolation : MaxMinHoleSizeViolation
    {
        /// <summary>
        /// Layer-only form for slot width. It uses the hole-size initializer rather than the
        /// clearance one, so no points or gap are recorded.
        /// </summary>
        public MaxMinPadSlotWidthViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aLayer);
        }

        /// <summary>
        /// aIsHoleClearanceViolation is optional and defaults to false. Passing true is the only
        /// way to set it through this overload.
        /// </summary>
        public MaxMinPadSlotWidthViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinPadSlotWidthViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinPadSlotWidthViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MaxMinPadSlotWidthViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Creates its own native object first and only then passes the existing data-model
        /// primitive to InitAfterCreation.
        /// </summary>
        public MaxMinPadSlotWidthViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MaxMinPadSlotWidthViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// The returned instance has no native object from this class; the protected constructor
        /// leaves the field as the base constructor left it.
        /// </summary>
        internal static MaxMinPadSlotWidthViolation CreateDefault()
        {
            return new MaxMinPadSlotWidthViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Slot width factory. The implementation is linked to this wrapper before it is
            // returned for storage.
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinPadSlotWidthViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation Implementation
        {
            // Expects the slot width interface exactly. A null field casts to null instead of
            // throwing.
            get { return (MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation)this.implementation; }
        }
    }


    /// <summary>
    /// Max/min hole size violation for pad rounded holes.
    /// </summary>
    public class MaxMinPadRndHoleSizeViolation : MaxMinHoleSizeViolation
    {
        /// <summary>
        /// Layer-only form for round pad holes, using the hole-size initializer like the other five
        /// classes.
        /// </summary>
        public MaxMinPadRndHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aLayer);
        }

        /// <summary>
        /// The optional flag comes last and defaults to false. A caller who wants it set must pass
        /// all seven arguments.
        /// </summary>
        public MaxMinPadRndHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinPadRndHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinPadRndHoleSizeViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MaxMinPadRndHoleSizeViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// The data-model primitive goes to InitAfterCreation only after the round-hole
        /// implementation exists.
        /// </summary>
        public MaxMinPadRndHoleSizeViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Skips creation, linking and initialization, and ignores both flags.
        /// </summary>
        protected MaxMinPadRndHoleSizeViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static MaxMinPadRndHoleSizeViolation CreateDefault()
        {
            return new MaxMinPadRndHoleSizeViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Round-hole factory. The order is the same as in the other classes: create, link this
            // wrapper, then return.
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinPadRndHoleSizeViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation Implementation
        {
            // The cast fails for any implementation other than the round-hole interface.
            get { return (MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation)this.implementation; }
        }
    }


    /// <summary>
    /// Max/min hole size violation for pad square holes.
    /// </summary>
    public class MaxMinPadSqHoleSizeViolation : MaxMinHoleSizeViolation
    {
        /// <summary>
        /// Layer-only form for square pad holes, with the same initializer and argument order as
        /// the sibling classes.
        /// </summary>
        public MaxMinPadSqHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aLayer);
        }

        public MaxMinPadSqHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// The gap form. The fourth argument's type, int rather than a point wrapper, routes a call
        /// here.
        /// </summary>
        public MaxMinPadSqHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinPadSqHoleSizeViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MaxMinPadSqHoleSizeViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// As in the sibling classes, the data-model primitive is passed to the initializer of a
        /// newly created square-hole implementation.
        /// </summary>
        public MaxMinPadSqHoleSizeViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MaxMinPadSqHoleSizeViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance without a native object created by this class.
        /// </summary>
        internal static MaxMinPadSqHoleSizeViolation CreateDefault()
        {
            return new MaxMinPadSqHoleSizeViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Square-hole factory. The created object is linked to this wrapper, stored in the
            // shared field and returned.
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinPadSqHoleSizeViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation Implementation
        {
            // The typed view expects the square-hole interface. Other types throw when cast.
            get { return (MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation)this.implementation; }
        }
    }


    /// <summary>
    /// Max/min hole size violation for counter holes.
    /// </summary>
    public class MaxMinCounterHoleSizeViolation : MaxMinHoleSizeViolation
    {
        /// <summary>
        /// Layer-only form for counter holes, using the hole-size initializer.
        /// </summary>
        public MaxMinCounterHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IMaxMinHoleSizeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aLayer);
        }

        public MaxMinCounterHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        /// <summary>
        /// Gap overload. aGap goes to the clearance initializer unchanged, together with both
        /// points and the layer.
        /// </summary>
        public MaxMinCounterHoleSizeViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
        }

        public MaxMinCounterHoleSizeViolation(Primitive aRule, Primitive p1, Primitive p2) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);
        }

        public MaxMinCounterHoleSizeViolation() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Creates a counter-hole implementation, then hands the existing data-model primitive to
        /// it.
        /// </summary>
        public MaxMinCounterHoleSizeViolation(IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected MaxMinCounterHoleSizeViolation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Like the other CreateDefault methods, it goes through the protected constructor that
        /// does no native setup.
        /// </summary>
        internal static MaxMinCounterHoleSizeViolation CreateDefault()
        {
            return new MaxMinCounterHoleSizeViolation(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Counter-hole factory, the last of the six parallel CreateImplementation overrides.
            this.implementation = NativeImplementationFactory.Instance.CreateMaxMinCounterHoleSizeViolationImplementation(IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        internal MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation Implementation
        {
            // The cast target is the counter-hole interface, so only an implementation of that
            // interface passes.
            get { return (MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation)this.implementation; }
        }
    }
}
