/*
 * Wraps a native SI_FlightTimeFallEdgeViolation object and adds no properties beyond
 * BaseCustomDrawnViolation. Constructors create the native object, then initialise it in one of
 * three ways: with defaults, from a rule and two primitives, or from a data-model primitive. The
 * protected two-flag constructor, and therefore CreateDefault, skips both steps.
 */
using System;
using BaseImplementation_intf;
using Primitive_intf;
using SI_FlightTimeFallingEdgeViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a SI_FlightTimeFallEdgeViolation
	/// </summary>
	public class SI_FlightTimeFallEdgeViolation : BaseCustomDrawnViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public SI_FlightTimeFallEdgeViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			// A null rule, p1 or p2 is passed as a null implementation instead of being
			// dereferenced.
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public SI_FlightTimeFallEdgeViolation()
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public SI_FlightTimeFallEdgeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected SI_FlightTimeFallEdgeViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		internal static SI_FlightTimeFallEdgeViolation CreateDefault()
		{
			return new SI_FlightTimeFallEdgeViolation(false, false);
		}

		// ---------------------------------------------------------------------------
		protected override IBaseImplementation CreateImplementation()
		{
			// The result fills the implementation field that the Implementation cast reads, and
			// SetManagedWrapper ties the native object to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateSI_FlightTimeFallEdgeViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new ISI_FlightTimeFallEdgeViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (ISI_FlightTimeFallEdgeViolationImplementation)implementation; }
		}

	} // of SI_FlightTimeFallEdgeViolation
}
