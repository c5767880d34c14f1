/*
 * Wraps a native routing layers violation and adds no properties beyond Violation. Each public
 * constructor creates the native object, then initialises it in one of three ways: with defaults,
 * from a rule and two primitives, or from a data-model primitive. CreateDefault goes through the
 * protected constructor, which does neither step.
 */
using System;
using BaseImplementation_intf;
using Primitive_intf;
using RoutingLayersViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a routing layers violation
	/// </summary>
	public class RoutingLayersViolation : Violation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingLayersViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			// Null arguments become null implementations instead of throwing on .Implementation.
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingLayersViolation()
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public RoutingLayersViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected RoutingLayersViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		internal static RoutingLayersViolation CreateDefault()
		{
			return new RoutingLayersViolation(false, false);
		}
		// ---------------------------------------------------------------------------


		protected override IBaseImplementation CreateImplementation()
		{
			// Keeps the factory result in the implementation field that the Implementation cast
			// reads, and registers this wrapper with it.
			implementation = NativeImplementationFactory.Instance.CreateRoutingLayersViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		internal new IRoutingLayersViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (IRoutingLayersViolationImplementation)implementation; }
		}
	}
}
