/*
 * Exposes tunable-segment data that lives in a separate implementation object, through managed
 * properties and methods. The class keeps no fields of its own. Each property goes through a
 * private GetProperty_ or SetProperty_ helper to the interface returned by Implementation.
 * Primitive and Container results are turned back into managed wrappers with GetManagedWrapper.
 * Board and Primitive arguments are unwrapped to their Implementation before forwarding, and a
 * null argument is passed on as null.
 */
using ViolationReportDefs;
using System.Runtime;
using Melnotro.Pcb.DataModel.Net.Common;
using RT_PCB;
using AbstractAccordionObject_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Provides a level of abstraction which is used to normalize the
	/// underlying dynamic arc, track, pad, and... primitives so the tune /
	/// length algorithms have a normalized interface which they can work
	/// their magic through... We also use this class to implement the
	/// functionality available through the majority of "IBasicPrim" ...
	/// </summary>
	public abstract class AbstractTunableSegment: BaseWrapper
	{
		/// <summary>
		/// InvokeCreateImplementation must run first, because InitAfterCreation is reached through
		/// Implementation, which casts the implementation field. A null aOriginalSegment reaches
		/// InitAfterCreation as null through the ?. operator.
		/// </summary>
		public AbstractTunableSegment(Primitive aOriginalSegment) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aOriginalSegment?.Implementation);
		}
		/// <summary>
		/// Creates the implementation but skips InitAfterCreation, so no original segment is handed
		/// to it.
		/// </summary>
		public AbstractTunableSegment() : base(false, false)
		{
			InvokeCreateImplementation();
		}
		/// <summary>
		/// Creates no implementation at all; the two unused flags only give this constructor a
		/// signature distinct from the public parameterless one.
		/// </summary>
		protected AbstractTunableSegment(bool dummy1, bool dummy2) : base(false, false) {}
		#region [ Implementation details ]
		/// <summary>
		/// Hard cast of the base-class field, which throws InvalidCastException if the field holds
		/// an object that does not implement IAbstractTunableSegmentImplementation.
		/// </summary>
		internal IAbstractTunableSegmentImplementation Implementation
		{
			get
			{
				return (IAbstractTunableSegmentImplementation) implementation;
			}
		}

		private bool GetProperty_IsPrimary()
		{
			return Implementation.GetProperty_IsPrimary();
		}
		private void SetProperty_IsPrimary(bool aValue)
		{
			Implementation.SetProperty_IsPrimary(aValue);
		}
		private bool GetProperty_IsTarget()
		{
			return Implementation.GetProperty_IsTarget();
		}
		private void SetProperty_IsTarget(bool aValue)
		{
			Implementation.SetProperty_IsTarget(aValue);
		}
		private bool GetProperty_IsInner()
		{
			return Implementation.GetProperty_IsInner();
		}
		private void SetProperty_IsInner(bool aValue)
		{
			Implementation.SetProperty_IsInner(aValue);
		}
		private bool GetProperty_ShouldTune()
		{
			return Implementation.GetProperty_ShouldTune();
		}
		private void SetProperty_ShouldTune(bool aValue)
		{
			Implementation.SetProperty_ShouldTune(aValue);
		}
		/// <summary>
		/// The segment accessors have no setters and wrap each returned implementation object in a
		/// Primitive through GetManagedWrapper.
		/// </summary>
		private Primitive GetProperty_OriginalSegment()
		{
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_OriginalSegment());
		}
		private Primitive GetProperty_WorkSegment()
		{
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_WorkSegment());
		}
		private Primitive GetProperty_FirstSegment()
		{
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_FirstSegment());
		}
		private Primitive GetProperty_LastSegment()
        {
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_LastSegment());
		}
		private Container GetProperty_Accordions()
		{
			return GetManagedWrapper<Container>(Implementation.GetProperty_Accordions());
		}
		private int GetProperty_UnionIndex()
		{
			return Implementation.GetProperty_UnionIndex();
		}
		private void SetProperty_UnionIndex(int aValue)
		{
			Implementation.SetProperty_UnionIndex(aValue);
		}
		#endregion

		#region [ Public methods ]
		/// <summary>
		/// Only the board's implementation is passed on, and a null board is forwarded as null.
		/// </summary>
		public void Reset(Board aBoard)
		{
			Implementation.Reset(aBoard?.Implementation);
		}

		public void TagPrimitives(uint aTag)
        {
            Implementation.TagPrimitives(aTag);
        }

		/// <summary>
		/// Pure pass-through: the four out coordinates are exactly what the implementation writes,
		/// and this wrapper applies no clipping or checks to them.
		/// </summary>
		public void GetSpan(int cursorStartX, int cursorStartY, int cursorCurrentX, int cursorCurrentY, 
							int comingFromX, int comingFromY, out int x1, out int y1, out int x2, out int y2, int noTuneBufferLength)
		{
			Implementation.GetSpan(cursorStartX, cursorStartY, cursorCurrentX, cursorCurrentY, 
								   comingFromX, comingFromY, out x1, out y1, out x2, out y2, noTuneBufferLength);
        }

		public void SetSegments(int x1, int y1, int x2, int y2)
		{
			Implementation.SetSegments(x1, y1, x2, y2);
		}

        public void InvalidateDynamicPrimitives(Board aBoard)
		{
			Implementation.InvalidateDynamicPrimitives(aBoard?.Implementation);
		}
		#endregion

		#region [ Public properties ]
		public bool ShouldTune
		{
			get
			{
				return GetProperty_ShouldTune();
			}
			set
			{
				SetProperty_ShouldTune(value);
			}
		}
		public Primitive OriginalSegment
		{
			get
			{
				return GetProperty_OriginalSegment();
			}
		}
		public Primitive WorkSegment
		{
			get
			{
				return GetProperty_WorkSegment();
			}
		}
		public Primitive FirstSegment
		{
			get
			{
				return GetProperty_FirstSegment();
			}
		}
		public Primitive LastSegment
		{
			get
			{
				return GetProperty_LastSegment();
			}
		}
		public bool IsPrimary
		{
			get
			{
				return GetProperty_IsPrimary();
			}
			set
			{
				SetProperty_IsPrimary(value);
			}
		}
		public bool IsTarget
		{
			get
			{
				return GetProperty_IsTarget();
			}
			set
			{
				SetProperty_IsTarget(value);
			}
		}
		public bool IsInner
		{
			get
			{
				return GetProperty_IsInner();
			}
			set
			{
				SetProperty_IsInner(value);
			}
		}
		public Container Accordions
		{
			get
			{
				return GetProperty_Accordions();
			}
		}
		/// <summary>
		/// Every read and write goes to the implementation, so nothing is cached in the wrapper
		/// between accesses.
		/// </summary>
		public int UnionIndex
		{
			get
			{
				return GetProperty_UnionIndex();
			}
			set
			{
				SetProperty_UnionIndex(value);
			}
		}
		#endregion
	}
}
