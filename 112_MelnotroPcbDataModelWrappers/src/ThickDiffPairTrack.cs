/*
 * Wraps a thick differential-pair track for managed callers. Each public member forwards to an
 * implementation object obtained from ManagedImplementationFactory. Wrapper arguments are
 * converted to their Implementation objects, and implementation results are converted back to
 * Track wrappers. The public constructors create that implementation first and then initialise it,
 * either fresh or from a data-model primitive, so it exists before any other member is called.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class ThickDiffPairTrack : Track
	{
		public ThickDiffPairTrack()
			: base(false, false) 
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation_IThickDiffPairTrackImplementation();
		}

		public ThickDiffPairTrack(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
			: base(false, false) 
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Leaves the implementation uncreated. CreateDefault uses it, and the two flags only
		/// select this overload.
		/// </summary>
		protected ThickDiffPairTrack(bool dummy1, bool dummy2)
			: base(false, false) 
		{
		}

		internal static ThickDiffPairTrack CreateDefault()
		{
			return new ThickDiffPairTrack(false, false);
		}
		
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			return ManagedImplementationFactory.Instance.CreateThickDiffPairTrackImplementation(this);
			
		}


		public void ForceUpdate_XSizeYSize()
		{
			this.Implementation.ForceUpdate_XSizeYSize();
		}


		public void RegisterWithTheBoard(Board aBoard)
		{
			// A null board is passed on as null rather than dereferenced.
			this.Implementation.RegisterWithTheBoard(aBoard == null ? null : aBoard.Implementation);
		}


		public void DeRegisterFromTheBoard()
		{
			this.Implementation.DeRegisterFromTheBoard();
		}


		public bool IsCreatedFromPrimitive(Primitive p)
		{
			return this.Implementation.IsCreatedFromPrimitive(p == null ? null : p.Implementation);
		}


		public int GetInnerGap()
		{
			return this.Implementation.GetInnerGap();
		}


		public int ThinTrackWidth()
		{
			return this.Implementation.ThinTrackWidth();
		}


		public int GetAverageLength()
		{
			return this.Implementation.GetAverageLength();
		}


		public Track GetProperty_ThinTrack1()
		{
			// The implementation returns its own thin-track object, and GetManagedWrapper maps it
			// to the matching Track wrapper.
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.GetProperty_ThinTrack1());
		}


		public Track GetProperty_ThinTrack2()
		{
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.GetProperty_ThinTrack2());
		}


		public void ResetThinTracks()
		{
			this.Implementation.ResetThinTracks();
		}


		public void AddThinTrack(Track aTrack)
		{
			this.Implementation.AddThinTrack(aTrack == null ? null : aTrack.Implementation);
		}

		public Track ThinTrack1 { get { return GetProperty_ThinTrack1(); } }

		public Track ThinTrack2 { get { return GetProperty_ThinTrack2(); } }

		internal ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation Implementation
		{
			get
			{
				// Explicit cast: if the stored implementation is not a thick diff-pair
				// implementation, this throws InvalidCastException.
				return (ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation)(this.implementation);
			}
		}
	}
}
