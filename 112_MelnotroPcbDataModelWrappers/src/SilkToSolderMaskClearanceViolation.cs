/*
 * Wraps a native silk to solder mask clearance violation directly on ClearanceViolation. Public
 * constructors create the native object through CreateImplementation, then initialise it in one of
 * several ways. The options are two violation points and a layer, with or without aGap and with an
 * optional hole-clearance flag; a rule and two primitives; defaults; or a data-model primitive.
 * The protected two-flag constructor and CreateDefault skip both steps, which leaves the object
 * uninitialised.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using ClearanceViolation_intf;
using SilkToSolderMaskClearanceViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a silk to solder mask clearance violation
	/// </summary>
	public class SilkToSolderMaskClearanceViolation : ClearanceViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSolderMaskClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
			:base(false, false)
		{
			// Creation comes first, because the Init call reaches the native object only through
			// the Implementation cast.
			InvokeCreateImplementation();
			// Null rule or primitives are forwarded as null implementations;
			// aIsHoleClearanceViolation defaults to false.
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSolderMaskClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
			:base(false, false)
		{
			InvokeCreateImplementation();
			// Same as the previous overload, but it adds aGap, which is passed through without any
			// check here.
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSolderMaskClearanceViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToSolderMaskClearanceViolation():base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public SilkToSolderMaskClearanceViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected SilkToSolderMaskClearanceViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// The protected constructor it calls creates no native object.
		/// </summary>
		internal static SilkToSolderMaskClearanceViolation CreateDefault()
		{
			return new SilkToSolderMaskClearanceViolation(false, false);
		}
		// ---------------------------------------------------------------------------
		protected override IBaseImplementation CreateImplementation()
		{
			// Stores the new native object in the implementation field that Implementation casts,
			// and links it back to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateSilkToSolderMaskClearanceViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new ISilkToSolderMaskClearanceViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (ISilkToSolderMaskClearanceViolationImplementation)implementation; }
		}
	}
}
