using System;
using System.Runtime;
using Melnotro.Pcb.DataModel.Net.Common;
using RT_PCB;
using AbstractAccordionObject_intf;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Use "CreateDefault" to construct a default instance of this class.
	/// This is necessary because "CreateDefault" will mark the newly constructed
	/// instance correctly as a non-native one.
    /// </summary>
    public class AbstractTunableSegmentList: BaseWrapper, AbstractTunableSegmentList._Segments, AbstractTunableSegmentList._SegmentStartPoint, AbstractTunableSegmentList._SegmentEndPoint
	{
		/// <summary>
		/// Creates the native list and binds it to the board; a null board is forwarded as null.
		/// </summary>
		public AbstractTunableSegmentList(Board aBoard) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aBoard?.Implementation);
		}
		public AbstractTunableSegmentList() : base(false, false)
		{
			InvokeCreateImplementation();
		}
		protected AbstractTunableSegmentList(bool dummy1, bool dummy2) : base(false, false) {}
		internal static AbstractTunableSegmentList CreateDefault()
		{
			return new AbstractTunableSegmentList(false, false);
		}
		#region [ Implementation details ]
		/// <summary>
		/// Indexes are passed to the native side unchecked. Out-of-range handling is left to the
		/// native side, and the segment that comes back is the wrapper registered for that native
		/// object.
		/// </summary>
		private AbstractTunableSegment GetProperty_Segment(int idx)
		{
			return GetManagedWrapper<AbstractTunableSegment>(Implementation.GetProperty_Segment(idx));
		}
		/// <summary>
		/// Returns the native point wrapper directly, without a GetManagedWrapper lookup.
		/// </summary>
		private TCoordPointWrapper GetProperty_SegmentEndPoint(int idx)
		{
			return Implementation.GetProperty_SegmentEndPoint(idx);
		}
		private TCoordPointWrapper GetProperty_SegmentStartPoint(int idx)
        {
			return Implementation.GetProperty_SegmentStartPoint(idx);
		}
		private int GetProperty_SegmentCount()
		{
			return Implementation.GetProperty_SegmentCount();
		}
		private int GetProperty_UnionIndex()
		{
			return Implementation.GetProperty_UnionIndex();
		}
		private void SetProperty_UnionIndex(int aValue)
        {
			Implementation.SetProperty_UnionIndex(aValue);
		}

        /// <summary>
        /// Registers this wrapper with the new native list so that later lookups of that native
        /// object resolve back to this instance.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
			implementation = NativeImplementationFactory.Instance.CreateAbstractTunableSegmentListImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		internal IAbstractTunableSegmentListImplementation Implementation
		{
			get
			{
				return (IAbstractTunableSegmentListImplementation) implementation;
			}
		}
        #endregion

        #region [ Public methods ]
        /// <summary>
        /// This is a delay evaluation method that triggers on an inbound
        /// .Segments refers and rebuilds the data structure if the inbound structural
        /// implementation token has been deemed invalid.
        /// </summary>
        public void BeginChanges()
        {
			Implementation.BeginChanges();
		}

		/// <summary>
		/// Invalidates any dynamic primitives if any of the segments are
		/// dynamic...
		/// </summary>
		public void InvalidateDynamicPrimitives()
		{
			Implementation.InvalidateDynamicPrimitives();
		}

		/// <summary>
		/// Clears the structural descriptions of the abstract tunable segments
		/// registered in the list, and invalidates such that on the next
		/// segment access it will be rebuilt.
		/// </summary>
		public void Clear()
		{
			Implementation.Clear();
		}

		/// <summary>
		/// Returns a particular segment by its index...
		/// </summary>
		public interface _Segments
		{
			AbstractTunableSegment this[int idx]
			{
				get;
			}
		}
		public _Segments Segments
		{
			get
			{
				return this;
			}
		}
		AbstractTunableSegment _Segments.this[int idx]
		{
			get {return GetProperty_Segment(idx);}
		}

		/// <summary>
		/// Returns a particular segment by its index...
		/// </summary>
		public AbstractTunableSegment this[int idx]
		{
			get {return GetProperty_Segment(idx);}
		}

		/// <summary>
		/// Property method;
		/// The number of segments in the list.
		/// </summary>
		public int SegmentCount
		{
			get
			{
				return GetProperty_SegmentCount();
			}
		}
		public interface _SegmentStartPoint
		{
			TCoordPointWrapper this[int idx]
			{
				get;
			}
		}
		/// <summary>
		/// SegmentStartPoint and SegmentEndPoint each return this instance typed as an interface,
		/// so indexing them costs one native call per access, with no copy of the points kept here.
		/// </summary>
		public _SegmentStartPoint SegmentStartPoint
		{
			get
			{
				return this;
			}
		}
		TCoordPointWrapper _SegmentStartPoint.this[int idx]
		{
			get {return GetProperty_SegmentStartPoint(idx);}
		}

		public interface _SegmentEndPoint
		{
			TCoordPointWrapper this[int idx]
			{
				get;
			}
		}
		public _SegmentEndPoint SegmentEndPoint
		{
			get
			{
				return this;
			}
		}
		TCoordPointWrapper _SegmentEndPoint.this[int idx]
		{
			get {return GetProperty_SegmentEndPoint(idx);}
		}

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
