/*
 * Wraps a native routing topology violation and exposes three read-only lines: FromToLine,
 * ArrowLeft and ArrowRight. Constructors create the native object first, then initialise it in one
 * of three ways: from a rule and two primitives, from a data-model primitive, or with defaults.
 * Every property read calls a private getter that asks the native object again, so reading all
 * three lines makes three separate native calls.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using RoutingTopologyViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a routing topology violation
	/// </summary>
	public class RoutingTopologyViolation : CenteredCustomDrawnViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingTopologyViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			// The Init call below goes through the Implementation cast, so the native object has
			// to be created first.
			InvokeCreateImplementation();
			// A null rule, p1 or p2 is forwarded as a null implementation rather than
			// dereferenced.
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingTopologyViolation()
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public RoutingTopologyViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected RoutingTopologyViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// The protected constructor used here neither creates nor initialises a native object.
		/// </summary>
		internal static RoutingTopologyViolation CreateDefault()
		{
			return new RoutingTopologyViolation(false, false);
		}
		// PROPERTIES
		// =============================================================================
		private TCoordLine GetProperty_ArrowLeft()
		{
			return Implementation.GetProperty_ArrowLeft();
		}

		// =============================================================================
		private TCoordLine GetProperty_ArrowRight()
		{
			return Implementation.GetProperty_ArrowRight();
		}

		// =============================================================================
		private TCoordLine GetProperty_FromToLine()
		{
			return Implementation.GetProperty_FromToLine();
		}

		// ---------------------------------------------------------------------------


		protected override IBaseImplementation CreateImplementation()
		{
			// The new object goes into the implementation field that Implementation casts, and is
			// linked back to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateRoutingTopologyViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// PROPERTY WRAPPERS
		/// <summary />
		public TCoordLine FromToLine
		{
			get { return GetProperty_FromToLine(); }
		}

		/// <summary />
		public TCoordLine ArrowLeft
		{
			get { return GetProperty_ArrowLeft(); }
		}

		/// <summary />
		public TCoordLine ArrowRight
		{
			get { return GetProperty_ArrowRight(); }
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new IRoutingTopologyViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (IRoutingTopologyViolationImplementation)implementation; }
		}

	} // of RoutingTopologyViolation
}
