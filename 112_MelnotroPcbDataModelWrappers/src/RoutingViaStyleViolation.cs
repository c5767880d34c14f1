/*
 * Wraps a native routing via style violation and exposes read-only drawing and check data for two
 * measures, size and hole size. Each measure has a first and a second arrow line, a first and a
 * second point array, a text with its location, and a min flag and a max flag. vTextHeight is the
 * one value shared by both measures. Every v-prefixed property forwards to a private getter that
 * asks the native object through the Implementation cast on each read, so the values are never
 * cached. Constructors create the native object before they initialise it.
 */
using System;
using RT_PCB;
using BaseImplementation_intf;
using Primitive_intf;
using PointArray_intf;
using RoutingViaStyleViolation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Class representing a routing via style violation
	/// </summary>
	public class RoutingViaStyleViolation : CenteredCustomDrawnViolation
	{

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingViaStyleViolation(Primitive aRule, Primitive p1, Primitive p2)
			:base(false, false)
		{
			// Creation comes first, because the Init call below reaches the native object through
			// the Implementation cast.
			InvokeCreateImplementation();
			// A null rule or primitive becomes a null implementation rather than an exception.
			Implementation.InitAfterCreation_IViolationImplementation(aRule == null ? null : aRule.Implementation, p1 == null ? null : p1.Implementation, p2 == null ? null : p2.Implementation);
		}

		/// <summary>
		/// The class constructor
		/// </summary>
		public RoutingViaStyleViolation()
			:base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public RoutingViaStyleViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary />
		protected RoutingViaStyleViolation(bool dummy1, bool dummy2) : base(false, false)
		{}

		/// <summary>
		/// Returns a wrapper from the protected constructor, with no native object created or
		/// initialised.
		/// </summary>
		internal static RoutingViaStyleViolation CreateDefault()
		{
			return new RoutingViaStyleViolation(false, false);
		}
		// PROPERTIES
		// =============================================================================
		private TCoordLine GetProperty_1StHoleSizeArrowLine()
		{
			// Each private getter is a one-line forwarder. Getters and public properties are
			// matched by suffix, not by their order in the file.
			return Implementation.GetProperty_1StHoleSizeArrowLine();
		}

		// =============================================================================
		private IPointArray GetProperty_1StHoleSizeVLine()
		{
			return Implementation.GetProperty_1StHoleSizeVLine();
		}

		// =============================================================================
		private TCoordLine GetProperty_1StSizeArrowLine()
		{
			return Implementation.GetProperty_1StSizeArrowLine();
		}

		// =============================================================================
		private IPointArray GetProperty_1StSizeVLine()
		{
			return Implementation.GetProperty_1StSizeVLine();
		}

		// =============================================================================
		private TCoordLine GetProperty_2NdHoleSizeArrowLine()
		{
			return Implementation.GetProperty_2NdHoleSizeArrowLine();
		}

		// =============================================================================
		private IPointArray GetProperty_2NdHoleSizeVLine()
		{
			return Implementation.GetProperty_2NdHoleSizeVLine();
		}

		// =============================================================================
		private TCoordLine GetProperty_2NdSizeArrowLine()
		{
			return Implementation.GetProperty_2NdSizeArrowLine();
		}

		// =============================================================================
		private IPointArray GetProperty_2NdSizeVLine()
		{
			return Implementation.GetProperty_2NdSizeVLine();
		}

		// =============================================================================
		private string GetProperty_HoleSizeText()
		{
			// The string is returned as the native side gives it; this wrapper does not check it
			// for null or empty.
			return Implementation.GetProperty_HoleSizeText();
		}

		// =============================================================================
		private TCoordPointWrapper GetProperty_HoleSizeTextLocation()
		{
			// Text and location are separate reads, so placing vHoleSizeText at
			// vHoleSizeTextLocation takes two native calls.
			return Implementation.GetProperty_HoleSizeTextLocation();
		}

		// =============================================================================
		private string GetProperty_SizeText()
		{
			return Implementation.GetProperty_SizeText();
		}

		// =============================================================================
		private TCoordPointWrapper GetProperty_SizeTextLocation()
		{
			return Implementation.GetProperty_SizeTextLocation();
		}


		// =============================================================================
		private int GetProperty_TextHeight()
		{
			// Returned as a plain int, with no unit conversion on the managed side.
			return Implementation.GetProperty_TextHeight();
		}


		// =============================================================================
		private bool GetProperty_ViolatesMaxHoleSize()
		{
			// Each of the four Violates flags is its own native read.
			return Implementation.GetProperty_ViolatesMaxHoleSize();
		}


		// =============================================================================
		private bool GetProperty_ViolatesMaxSize()
		{
			return Implementation.GetProperty_ViolatesMaxSize();
		}


		// =============================================================================
		private bool GetProperty_ViolatesMinHoleSize()
		{
			return Implementation.GetProperty_ViolatesMinHoleSize();
		}

		// =============================================================================
		private bool GetProperty_ViolatesMinSize()
		{
			return Implementation.GetProperty_ViolatesMinSize();
		}

		// ---------------------------------------------------------------------------
		protected override IBaseImplementation CreateImplementation()
		{
			// Stored in the implementation field that every Implementation cast reads;
			// SetManagedWrapper links the native object to this wrapper.
			implementation = NativeImplementationFactory.Instance.CreateRoutingViaStyleViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		// PROPERTIES
		/// <summary />
		public int vTextHeight
		{
			get { return GetProperty_TextHeight(); }
		}

		/// <summary />
		public TCoordLine v1StSizeArrowLine
		{
			get { return GetProperty_1StSizeArrowLine(); }
		}

		/// <summary />
		public TCoordLine v2NdSizeArrowLine
		{
			get { return GetProperty_2NdSizeArrowLine(); }
		}

		/// <summary />
		public IPointArray v1StSizeVLine
		{
			get { return GetProperty_1StSizeVLine(); }
		}

		/// <summary />
		public IPointArray v2NdSizeVLine
		{
			get { return GetProperty_2NdSizeVLine(); }
		}

		/// <summary />
		public TCoordPointWrapper vSizeTextLocation
		{
			get { return GetProperty_SizeTextLocation(); }
		}

		/// <summary />
		public bool vViolatesMinSize
		{
			// Checking vViolatesMinSize and then vViolatesMaxSize makes two separate native calls,
			// not one combined snapshot.
			get { return GetProperty_ViolatesMinSize(); }
		}

		/// <summary />
		public bool vViolatesMaxSize
		{
			get { return GetProperty_ViolatesMaxSize(); }
		}

		/// <summary />
		public string vSizeText
		{
			// Like vHoleSizeText, this string comes back unchecked.
			get { return GetProperty_SizeText(); }
		}

		/// <summary />
		public TCoordLine v1StHoleSizeArrowLine
		{
			get { return GetProperty_1StHoleSizeArrowLine(); }
		}

		/// <summary />
		public TCoordLine v2NdHoleSizeArrowLine
		{
			get { return GetProperty_2NdHoleSizeArrowLine(); }
		}

		/// <summary />
		public IPointArray v1StHoleSizeVLine
		{
			get { return GetProperty_1StHoleSizeVLine(); }
		}

		/// <summary />
		public IPointArray v2NdHoleSizeVLine
		{
			get { return GetProperty_2NdHoleSizeVLine(); }
		}

		/// <summary />
		public TCoordPointWrapper vHoleSizeTextLocation
		{
			get { return GetProperty_HoleSizeTextLocation(); }
		}

		/// <summary />
		public bool vViolatesMinHoleSize
		{
			get { return GetProperty_ViolatesMinHoleSize(); }
		}

		/// <summary />
		public bool vViolatesMaxHoleSize
		{
			get { return GetProperty_ViolatesMaxHoleSize(); }
		}

		/// <summary />
		public string vHoleSizeText
		{
			get { return GetProperty_HoleSizeText(); }
		}

		// CLASS INTERFACE IMPLEMENTATION
		internal new IRoutingViaStyleViolationImplementation Implementation
		{
			// The cast throws InvalidCastException if the field holds another implementation type.
			get { return (IRoutingViaStyleViolationImplementation)implementation; }
		}

	} // of RoutingViaStyleViolation
}
