/*
 * Wraps a native routing neck down violation whose bound polygon and neck-down length can be both
 * read and written. The five-argument constructor hands both values to the native initialiser in
 * the same call. The other constructors initialise without them, and the values can be set later
 * through the properties. Both properties pass each get and set straight to the native object
 * through the private GeProperty_ and SeProperty_ helpers, so no managed copy of either value is
 * held.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using RoutingNeckDownViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a routing neck down violation
	/// </summary>
	public class RoutingNeckDownViolation : BaseCustomDrawnViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingNeckDownViolation(Primitive aRule, Primitive p1, Primitive p2, int aNeckDownLength, IPCB_GeometricPolygon aBoundPolygon)
			:base(false, false)
		{
			// Creation must precede the Init call, which reaches the native object through the
			// Implementation cast.
			InvokeCreateImplementation();
			// A null rule or primitive becomes a null implementation; aNeckDownLength and
			// aBoundPolygon are passed on unchanged.
			Implementation.InitAfterCreation_IRoutingNeckDownViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation, aNeckDownLength, aBoundPolygon);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingNeckDownViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingNeckDownViolation():base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public RoutingNeckDownViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected RoutingNeckDownViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// The protected constructor creates no native object, so the returned wrapper is not
		/// initialised.
		/// </summary>
		internal static RoutingNeckDownViolation CreateDefault()
		{
			return new RoutingNeckDownViolation(false, false);
		}
		// PROPERTIES
		// =============================================================================
		private IPCB_GeometricPolygon GeProperty_BoundPolygon()
		{
			return Implementation.GeProperty_BoundPolygon();
		}

		// =============================================================================
		private void SeProperty_BoundPolygon(IPCB_GeometricPolygon aValue)
		{
			Implementation.SeProperty_BoundPolygon(aValue);
		}

		// =============================================================================
		private int GeProperty_NeckDownLength()
		{
			return Implementation.GeProperty_NeckDownLength();
		}

		// =============================================================================
		private void SeProperty_NeckDownLength(int aValue)
		{
			Implementation.SeProperty_NeckDownLength(aValue);
		}

		// ---------------------------------------------------------------------------


		protected override IBaseImplementation CreateImplementation()
		{
			// The stored field is what Implementation casts; SetManagedWrapper links the native
			// object back to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateRoutingNeckDownViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// PROPERTY WRAPPERS
		/// <summary />
		public IPCB_GeometricPolygon BoundPolygon
		{
			get { return GeProperty_BoundPolygon(); }
			set { SeProperty_BoundPolygon(value); }
		}

		/// <summary />
		public int NeckDownLength
		{
			get { return GeProperty_NeckDownLength(); }
			// The length is not range-checked here, so any int, including zero or a negative
			// value, reaches the native setter.
			set { SeProperty_NeckDownLength(value); }
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new IRoutingNeckDownViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (IRoutingNeckDownViolationImplementation)implementation; }
		}

	} // of RoutingNeckDownViolation
}
