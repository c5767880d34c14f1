/*
 * Wraps a native return path violation object so managed code can build it and read its gap and
 * length geometry. Every public constructor first has the native object created through
 * CreateImplementation, then runs the one InitAfterCreation variant that fits its arguments. The
 * protected two-flag constructor skips both steps. The two polygons and the two arrow lists are
 * not stored in this class. Each property read or indexer call goes straight to the native object
 * through the Implementation cast, so it returns whatever the native side holds at that moment.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using ReturnPathViolation_intf;
using ReturnPathViolationDefs;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a return path violation
	/// </summary>
	public class ReturnPathViolation : CenteredCustomDrawnViolation, ReturnPathViolation._GapArrows, ReturnPathViolation._LengthArrows
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public ReturnPathViolation(Primitive aRule, Primitive prim1, Primitive prim2, IPCB_GeometricPolygon aPolygonGap, IPCB_GeometricPolygon aPolygonLength)
			:base(false, false)
		{
			// Creation has to come first, because Implementation only casts the implementation
			// field that CreateImplementation fills, and the Init call below goes through that
			// cast.
			InvokeCreateImplementation();
			// A null rule or primitive is passed on as a null implementation instead of raising a
			// NullReferenceException on .Implementation; the two polygons are handed over as
			// given.
			Implementation.InitAfterCreation_IReturnPathViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aPolygonGap, aPolygonLength);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public ReturnPathViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public ReturnPathViolation():base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public ReturnPathViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected ReturnPathViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// Builds the wrapper through the protected constructor, so no native object is created or
		/// initialised here.
		/// </summary>
		internal static ReturnPathViolation CreateDefault()
		{
			return new ReturnPathViolation(false, false);
		}
		// PROPERTIES
		// =============================================================================
		private TArrow GetProperty_GapArrows(int aIndex)
		{
			return Implementation.GetProperty_GapArrows(aIndex);
		}

		// =============================================================================
		private TArrow GetProperty_LengthArrows(int aIndex)
		{
			return Implementation.GetProperty_LengthArrows(aIndex);
		}

		// =============================================================================


		private IPCB_GeometricPolygon GetProperty_PolygonGap()
		{
			return Implementation.GetProperty_PolygonGap();
		}

		// =============================================================================


		private IPCB_GeometricPolygon GetProperty_PolygonLength()
		{
			return Implementation.GetProperty_PolygonLength();
		}

		// ---------------------------------------------------------------------------


		protected override IBaseImplementation CreateImplementation()
		{
			// The result is stored in the shared implementation field that every Implementation
			// cast reads, and SetManagedWrapper links the native object back to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateReturnPathViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// PROPERTIES
		/// <summary />
		public IPCB_GeometricPolygon PolygonGap
		{
			get { return GetProperty_PolygonGap(); }
		}

		/// <summary />
		public IPCB_GeometricPolygon PolygonLength
		{
			get { return GetProperty_PolygonLength(); }
		}

		// ARRAYS
		/// <summary />
		public _GapArrows GapArrows
		{
			// Returns the wrapper itself seen through the interface. For example, GapArrows[2]
			// reaches the explicit indexer below, then GetProperty_GapArrows(2), then the native
			// getter with index 2; no range check is made on the managed side.
			get { return this; }
		}
		TArrow _GapArrows.this[int aIndex]
		{
			get { return GetProperty_GapArrows(aIndex); }
		}

		/// <summary />
		public _LengthArrows LengthArrows
		{
			get { return this; }
		}
		TArrow _LengthArrows.this[int aIndex]
		{
			get { return GetProperty_LengthArrows(aIndex); }
		}

		/// <summary>
		/// Hides the base property with a cast of the same field; if the field holds an object of
		/// another implementation type, the cast throws InvalidCastException.
		/// </summary>
		internal new IReturnPathViolationImplementation Implementation
		{
			get { return (IReturnPathViolationImplementation)implementation; }
		}

		/// <summary />
		public interface _GapArrows
		{
			/// <summary />
			TArrow this[int aIndex] { get; }
		}

		/// <summary />
		public interface _LengthArrows
		{
			/// <summary />
			TArrow this[int aIndex] { get; }
		}
	}
}
