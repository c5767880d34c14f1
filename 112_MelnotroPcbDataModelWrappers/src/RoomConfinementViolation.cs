/*
 * Wraps a native room confinement violation and exposes three read-only values: the CompBR
 * rectangle, the DrawRectangles list and the InOutRectSymbol rectangle. Constructors create the
 * native object through CreateImplementation and then initialise it in one of three ways: from a
 * rule and two primitives, from a data-model primitive, or with defaults. Each v-prefixed property
 * calls a private getter that asks the native object on every read, and nothing is cached in this
 * class.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using DynCoordRectArray_intf;
using Primitive_intf;
using RoomConfinementViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a room confinement violation
	/// </summary>
	public class RoomConfinementViolation : BaseCustomDrawnViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoomConfinementViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			// The native object must exist before the Init call below, which reaches it through
			// the Implementation cast of the implementation field.
			InvokeCreateImplementation();
			// A null rule, p1 or p2 becomes a null implementation argument rather than an
			// exception.
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoomConfinementViolation()
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public RoomConfinementViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected RoomConfinementViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// The protected constructor it calls leaves the native object uncreated and uninitialised.
		/// </summary>
		internal static RoomConfinementViolation CreateDefault()
		{
			return new RoomConfinementViolation(false, false);
		}
		// PROPERTIES
		// =============================================================================


		private TCoordRectWrapper GetProperty_CompBR()
		{
			return Implementation.GetProperty_CompBR();
		}

		// =============================================================================


		private IDynCoordRectArray GetProperty_DrawRectangles()
		{
			return Implementation.GetProperty_DrawRectangles();
		}

		// =============================================================================


		private TCoordRectWrapper GetProperty_InOutRectSymbol()
		{
			return Implementation.GetProperty_InOutRectSymbol();
		}

		// ---------------------------------------------------------------------------


		protected override IBaseImplementation CreateImplementation()
		{
			// Stores the factory result in the implementation field read by the Implementation
			// cast, and links it back to this wrapper with SetManagedWrapper.
			implementation = NativeImplementationFactory.Instance.CreateRoomConfinementViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// PROPERTY WRAPPERS
		/// <summary />
		public TCoordRectWrapper vCompBR
		{
			get { return GetProperty_CompBR(); }
		}

		/// <summary />
		public IDynCoordRectArray vDrawRectangles
		{
			get { return GetProperty_DrawRectangles(); }
		}

		/// <summary />
		public TCoordRectWrapper vInOutRectSymbol
		{
			get { return GetProperty_InOutRectSymbol(); }
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new IRoomConfinementViolationImplementation Implementation
		{
			// The explicit cast throws InvalidCastException if the field holds a different
			// implementation type.
			get { return (IRoomConfinementViolationImplementation)implementation; }
		}

	} // of RoomConfinementViolation
}
