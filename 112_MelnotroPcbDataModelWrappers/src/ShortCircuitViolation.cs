/*
 * Wraps a native short circuit violation. It exposes three read-only lines and a ViolationArea
 * rectangle that can also be written. The five-argument constructor hands the violation rectangle
 * and layer to the native initialiser together with the rule and primitives. The three-argument,
 * default and data-model constructors use the generic initialisers instead. Every read and the one
 * write go through private helpers to the native object on each call, so nothing is held on the
 * managed side.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using ShortCircuitViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a short circuit violation
	/// </summary>
	public class ShortCircuitViolation : CenteredCustomDrawnViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public ShortCircuitViolation(Primitive aRule, Primitive prim1, Primitive prim2, TCoordRectWrapper aViolBR, TV7_LayerWrapper aViolLayer)
			:base(false, false)
		{
			// The native object must be created before the Init call, which goes through the
			// Implementation cast.
			InvokeCreateImplementation();
			// A null rule or primitive becomes a null implementation; aViolBR and aViolLayer are
			// passed on without a null check here.
			Implementation.InitAfterCreation_IShortCircuitViolationImplementation(aRule == null ? null : aRule.Implementation, prim1 == null ? null : prim1.Implementation, prim2 == null ? null : prim2.Implementation, aViolBR, aViolLayer);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public ShortCircuitViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public ShortCircuitViolation()
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public ShortCircuitViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected ShortCircuitViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// The protected constructor used here creates no native object.
		/// </summary>
		internal static ShortCircuitViolation CreateDefault()
		{
			return new ShortCircuitViolation(false, false);
		}
		// PROPERTIES
		// =============================================================================
		private TCoordLine GetProperty_1StHorzLine()
		{
			return Implementation.GetProperty_1StHorzLine();
		}

		// =============================================================================
		private TCoordLine GetProperty_2NdHorzLine()
		{
			return Implementation.GetProperty_2NdHorzLine();
		}

		// =============================================================================
		private TCoordLine GetProperty_ShortingLine()
		{
			return Implementation.GetProperty_ShortingLine();
		}

		// =============================================================================
		private TCoordRectWrapper GetProperty_ViolationArea()
		{
			return Implementation.GetProperty_ViolationArea();
		}

		// =============================================================================
		private void SetProperty_ViolationArea(TCoordRectWrapper aValue)
		{
			// Writes straight to the native object, so a later ViolationArea read is a fresh
			// native call that returns whatever the native side kept.
			Implementation.SetProperty_ViolationArea(aValue);
		}

        // ---------------------------------------------------------------------------


		protected override IBaseImplementation CreateImplementation()
		{
			// Fills the implementation field that Implementation casts, and links the native
			// object back to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateShortCircuitViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// PROPERTY WRAPPERS
		/// <summary />
		public TCoordLine v1StHorzLine
		{
			get { return GetProperty_1StHorzLine(); }
		}

		/// <summary />
		public TCoordLine v2NdHorzLine
		{
			get { return GetProperty_2NdHorzLine(); }
		}

		/// <summary />
		public TCoordLine vShortingLine
		{
			get { return GetProperty_ShortingLine(); }
		}

		/// <summary />
		public TCoordRectWrapper ViolationArea
		{
			get { return GetProperty_ViolationArea(); }
			set { SetProperty_ViolationArea(value); }
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new IShortCircuitViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (IShortCircuitViolationImplementation)implementation; }
		}

	} // of ShortCircuitViolation
}
