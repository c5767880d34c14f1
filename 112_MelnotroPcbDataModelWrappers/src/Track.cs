/*
 * Exposes a straight track segment to managed callers by forwarding every member to a track
 * implementation from ManagedImplementationFactory. Endpoint coordinates, width and the stub and
 * subnet-jumper flags are reached through private GetProperty_ and SetProperty_ methods that the
 * public properties wrap, so each property read or write is a call into the implementation.
 * Endpoints can also be handled as point pairs, reversed, swapped per axis or measured. Container
 * arguments are mapped to their implementations before the search calls.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class Track : KeepoutPrimitive
	{
		/// <summary>
		/// The implementation must exist before InitAfterCreation is called on it, so the creation
		/// call comes first.
		/// </summary>
		public Track()
			: base(false, false) 
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation();
		}

		public Track(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
			: base(false, false) 
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Skips implementation creation; CreateDefault uses it to get a bare instance.
		/// </summary>
		protected Track(bool dummy1, bool dummy2)
			: base(false, false) 
		{
		}

		internal static Track CreateDefault()
		{
			return new Track(false, false);
		}
		
		/// <summary>
		/// Only returns the factory result; unlike TilePolyRegion, it does not assign the
		/// implementation field itself.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			return ManagedImplementationFactory.Instance.CreateTrackImplementation(this);
			
		}


		private bool GetProperty_UseForStub()
		{
			return this.Implementation.GetProperty_UseForStub();
		}


		private void SetProperty_UseForStub(bool aValue)
		{
			this.Implementation.SetProperty_UseForStub(aValue);
		}


		private int GetProperty_X1()
		{
			return this.Implementation.GetProperty_X1();
		}


		private void SetProperty_X1(int aValue)
		{
			this.Implementation.SetProperty_X1(aValue);
		}


		private int GetProperty_Y1()
		{
			return this.Implementation.GetProperty_Y1();
		}


		private void SetProperty_Y1(int aValue)
		{
			this.Implementation.SetProperty_Y1(aValue);
		}


		private int GetProperty_X2()
		{
			return this.Implementation.GetProperty_X2();
		}


		private void SetProperty_X2(int aValue)
		{
			this.Implementation.SetProperty_X2(aValue);
		}


		private int GetProperty_Y2()
		{
			return this.Implementation.GetProperty_Y2();
		}


		private void SetProperty_Y2(int aValue)
		{
			this.Implementation.SetProperty_Y2(aValue);
		}


		private PCBCoord.TPCBCoord GetProperty_Width()
		{
			return this.Implementation.GetProperty_Width();
		}


		private void SetProperty_Width(PCBCoord.TPCBCoord aValue)
		{
			this.Implementation.SetProperty_Width(aValue);
		}


		private bool GetProperty_SubnetJumper()
		{
			return this.Implementation.GetProperty_SubnetJumper();
		}


		private void SetProperty_SubnetJumper(bool aValue)
		{
			this.Implementation.SetProperty_SubnetJumper(aValue);
		}


		public RT_PCB.TCoordPointWrapper GetOneEnd()
		{
			return this.Implementation.GetOneEnd();
		}


		public RT_PCB.TCoordPointWrapper GetOtherEnd()
		{
			return this.Implementation.GetOtherEnd();
		}


		public void SetOneEnd(RT_PCB.TCoordPointWrapper oneEnd)
		{
			this.Implementation.SetOneEnd(oneEnd);
		}


		public void SetOtherEnd(RT_PCB.TCoordPointWrapper otherEnd)
		{
			this.Implementation.SetOtherEnd(otherEnd);
		}


		/// <summary>
		/// Sets both ends in one call instead of two separate SetOneEnd and SetOtherEnd calls.
		/// </summary>
		public void SetEndpoints(RT_PCB.TCoordPointWrapper oneEnd, RT_PCB.TCoordPointWrapper otherEnd)
		{
			this.Implementation.SetEndpoints(oneEnd, otherEnd);
		}


		public void ReverseEndpoints()
		{
			this.Implementation.ReverseEndpoints();
		}


		public bool TrackOnGrid()
		{
			return this.Implementation.TrackOnGrid();
		}


		/// <summary>
		/// The four values are passed by ref, so the implementation can write coordinates back into
		/// the caller's variables; the bool result comes from the implementation.
		/// </summary>
		public bool LeftToRightCoordinates(ref int tx1, ref int ty1, ref int tx2, ref int ty2)
		{
			return this.Implementation.LeftToRightCoordinates(ref tx1, ref ty1, ref tx2, ref ty2);
		}


		public Melnotro.Pcb.Common.BaseGeometry.LineType CreatePCBLineSegment()
		{
			return this.Implementation.CreatePCBLineSegment();
		}


		public double GetLength()
		{
			return this.Implementation.GetLength();
		}


		/// <summary>
		/// Integer counterpart of GetLength, which returns a double.
		/// </summary>
		public int GetRoundedLength()
		{
			return this.Implementation.GetRoundedLength();
		}


		public void SetLength(int value)
		{
			this.Implementation.SetLength(value);
		}


		public void SwapX()
		{
			this.Implementation.SwapX();
		}


		public void SwapY()
		{
			this.Implementation.SwapY();
		}


		/// <summary>
		/// A null container is forwarded as null; otherwise its implementation is passed, and the
		/// implementation reports the result as a bool.
		/// </summary>
		public bool GetNeighbouringSMDPads(Container aPrims)
		{
			return this.Implementation.GetNeighbouringSMDPads(aPrims == null ? null : aPrims.Implementation);
		}


		public bool GetTouchingTracks(Container aPrims)
		{
			return this.Implementation.GetTouchingTracks(aPrims == null ? null : aPrims.Implementation);
		}

		public RT_PCB.TCoordPointWrapper OneEnd
		{
			get { return GetOneEnd(); }
			set { SetOneEnd( value ); }
		}

		public RT_PCB.TCoordPointWrapper OtherEnd
		{
			get { return GetOtherEnd(); }
			set { SetOtherEnd( value ); }
		}

		/// <summary>
		/// Each property read or write is a fresh call into the implementation, and no value is
		/// cached in the wrapper.
		/// </summary>
		public int x1
		{
			get { return GetProperty_X1(); }
			set { SetProperty_X1( value ); }
		}

		public int x2
		{
			get { return GetProperty_X2(); }
			set { SetProperty_X2( value ); }
		}

		public int y1
		{
			get { return GetProperty_Y1(); }
			set { SetProperty_Y1( value ); }
		}

		public int y2
		{
			get { return GetProperty_Y2(); }
			set { SetProperty_Y2( value ); }
		}

		public bool UseForStub
		{
			get { return GetProperty_UseForStub(); }
			set { SetProperty_UseForStub( value ); }
		}

		/// <summary>
		/// Width is a TPCBCoord rather than the int used for the endpoint coordinates.
		/// </summary>
		public PCBCoord.TPCBCoord Width
		{
			get { return GetProperty_Width(); }
			set { SetProperty_Width( value ); }
		}

		public bool SubnetJumper
		{
			get { return GetProperty_SubnetJumper(); }
			set { SetProperty_SubnetJumper( value ); }
		}

		internal Trackobj_intf.ITrackImplementation Implementation
		{
			get
			{
				// Explicit cast: a stored implementation of another type makes this throw
				// InvalidCastException.
				return (Trackobj_intf.ITrackImplementation)(this.implementation);
			}
		}
	}
}
