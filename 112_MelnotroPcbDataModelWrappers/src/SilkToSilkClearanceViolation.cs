/*
 * Wraps a native silk to silk clearance violation on top of ClearanceViolation. Public
 * constructors create the native object through CreateImplementation, then call one initialiser.
 * The options are the clearance form with two violation points and a layer, with or without aGap;
 * the generic form with a rule and two primitives; the default form; or the data-model form. The
 * protected two-flag constructor does neither step. SilkToBoardRegionClearanceViolation chains to
 * that constructor, so a subclass can supply its own native type.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using ClearanceViolation_intf;
using SilkToSilkClearanceViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a silk to silk clearance violation
	/// </summary>
	public class SilkToSilkClearanceViolation : ClearanceViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSilkClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
			:base(false, false)
		{
			// The native object must exist before the Init call, which goes through the
			// Implementation cast.
			InvokeCreateImplementation();
			// Null rule or primitives become null implementations; aIsHoleClearanceViolation is
			// false unless the caller passes true.
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSilkClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
			:base(false, false)
		{
			InvokeCreateImplementation();
			// Same as the previous overload, but it also forwards aGap unchanged.
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSilkClearanceViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSilkClearanceViolation():base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public SilkToSilkClearanceViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected SilkToSilkClearanceViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// Built through the protected constructor, so no native object is created or initialised.
		/// </summary>
		internal static SilkToSilkClearanceViolation CreateDefault()
		{
			return new SilkToSilkClearanceViolation(false, false);
		}
		// ---------------------------------------------------------------------------
		protected override IBaseImplementation CreateImplementation()
		{
			// A subclass override replaces this method, as SilkToBoardRegionClearanceViolation
			// does. The result fills the implementation field, and SetManagedWrapper links it to
			// this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateSilkToSilkClearanceViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new ISilkToSilkClearanceViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (ISilkToSilkClearanceViolationImplementation)implementation; }
		}
	}
}
