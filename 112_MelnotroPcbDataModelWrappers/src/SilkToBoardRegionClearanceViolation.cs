/*
 * Wraps a native silk to board region clearance violation. It derives from
 * SilkToSilkClearanceViolation but creates its own native type. Every constructor chains to the
 * protected base(false, false) constructor of SilkToSilkClearanceViolation, whose body is empty.
 * The parent's public constructors therefore never run, and only this class's CreateImplementation
 * override builds the native object. The two clearance constructors differ only by aGap, and both
 * default aIsHoleClearanceViolation to false.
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
	/// Class representing a SilkToBoardRegionClearanceViolation
	/// </summary>
	public class SilkToBoardRegionClearanceViolation : SilkToSilkClearanceViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToBoardRegionClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
			:base(false, false)
		{
			// Creation must come first, since the Init call reaches the native object through the
			// Implementation cast.
			InvokeCreateImplementation();
			// Null rule or primitives become null implementations; the points, layer and flag are
			// passed unchanged.
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToBoardRegionClearanceViolation(Primitive aRule, Primitive prim1, Primitive prim2, int aGap, TCoordPointWrapper aViolPt1, TCoordPointWrapper aViolPt2, TV7_LayerWrapper aViolLayer, bool aIsHoleClearanceViolation = false)
			:base(false, false)
		{
			InvokeCreateImplementation();
			// The aGap value is forwarded as given, with no range check in this class.
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToBoardRegionClearanceViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SilkToBoardRegionClearanceViolation():base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public SilkToBoardRegionClearanceViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected SilkToBoardRegionClearanceViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// The protected constructor used here creates and initialises nothing.
		/// </summary>
		internal static SilkToBoardRegionClearanceViolation CreateDefault()
		{
			return new SilkToBoardRegionClearanceViolation(false, false);
		}

		// ---------------------------------------------------------------------------
		protected override IBaseImplementation CreateImplementation()
		{
			// Overrides the SilkToSilk version, so a board-region native object is built and
			// linked back to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateSilkToBoardRegionClearanceViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new ISilkToBoardRegionClearanceViolationImplementation Implementation
		{
			// Hides the SilkToSilk property so this type exposes the board-region interface; the
			// cast throws InvalidCastException if the field holds another type.
			get { return (ISilkToBoardRegionClearanceViolationImplementation)implementation; }
		}
	}
}
