/*
 * Lets callers that hold the interfaces
 * ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation and
 * Trackobj_intf.ITrackImplementation work with managed track objects. Each method fetches the
 * adapted object with GetAdaptedObject, typed as ThickDiffPairTrackImplementation or
 * TrackImplementation, and forwards the call or the property access. Interface-typed arguments are
 * turned into managed wrappers with BaseWrapper.GetManagedWrapper before they are forwarded.
 * Object results go back out through their Implementation property, and a null result stays null.
 * The thick adapter inherits every track member, so one adapted object is requested under both
 * types. Each class overrides CreateNativeWrapper to choose its own factory method.
 */
using System;


using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Primitives;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Adds the thick-diff-pair members on top of the inherited track members, and each one
    /// forwards to the adapted object as ThickDiffPairTrackImplementation. The inherited members
    /// request the same object as TrackImplementation. The class holds no fields of its own.
    /// </summary>
    internal sealed class ThickDiffPairTrackImplementationAdapter : TrackImplementationAdapter,
        ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation
    {
        public ThickDiffPairTrackImplementationAdapter(BaseImplementation adaptedObject)
            : base(adaptedObject)
        { }

        /// <summary>
        /// Replaces the base CreateTrackWrapper call, so the native wrapper for this adapter is
        /// built by CreateThickDiffPairTrackWrapper. Passing this binds that native wrapper to this
        /// adapter instance.
        /// </summary>
        protected override nint CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateThickDiffPairTrackWrapper(this);
        }

        public void InitAfterCreation_IThickDiffPairTrackImplementation()
        {
            // Forwards only to InitAfterCreation of the adapted object and does no other setup in
            // this adapter.
            this.GetAdaptedObject<ThickDiffPairTrackImplementation>().InitAfterCreation();
        }

        public void ForceUpdate_XSizeYSize()
        {
            this.GetAdaptedObject<ThickDiffPairTrackImplementation>().ForceUpdate_XSizeYSize();
        }

        public void RegisterWithTheBoard(Boardobj_intf.IBoardImplementation aBoard)
        {
            // The board comes in as an interface and is turned into a managed Board wrapper, so
            // the implementation receives the managed object. DeRegisterFromTheBoard below takes
            // no argument.
            this.GetAdaptedObject<ThickDiffPairTrackImplementation>().RegisterWithTheBoard(BaseWrapper.GetManagedWrapper<Board>(aBoard));
        }

        public void DeRegisterFromTheBoard()
        {
            this.GetAdaptedObject<ThickDiffPairTrackImplementation>().DeRegisterFromTheBoard();
        }

        public bool IsCreatedFromPrimitive(Datalib0_intf.IPrimitiveImplementation p)
        {
            // The primitive is converted to a managed Primitive before the check, and the bool
            // result is returned unchanged.
            return this.GetAdaptedObject<ThickDiffPairTrackImplementation>().IsCreatedFromPrimitive(BaseWrapper.GetManagedWrapper<Primitive>(p));
        }

        public int GetInnerGap()
        {
            return this.GetAdaptedObject<ThickDiffPairTrackImplementation>().GetInnerGap();
        }

        public int ThinTrackWidth()
        {
            return this.GetAdaptedObject<ThickDiffPairTrackImplementation>().ThinTrackWidth();
        }

        public int GetAverageLength()
        {
            return this.GetAdaptedObject<ThickDiffPairTrackImplementation>().GetAverageLength();
        }

        /// <summary>
        /// ThinTrack1 may be null, and the null-conditional then returns null to the caller instead
        /// of throwing. Otherwise the caller gets that track's Implementation interface. ThinTrack2
        /// below works the same way.
        /// </summary>
        public Trackobj_intf.ITrackImplementation GetProperty_ThinTrack1()
        {
            return this.GetAdaptedObject<ThickDiffPairTrackImplementation>().ThinTrack1?.Implementation;
        }

        public Trackobj_intf.ITrackImplementation GetProperty_ThinTrack2()
        {
            return this.GetAdaptedObject<ThickDiffPairTrackImplementation>().ThinTrack2?.Implementation;
        }

        public void ResetThinTracks()
        {
            this.GetAdaptedObject<ThickDiffPairTrackImplementation>().ResetThinTracks();
        }

        public void AddThinTrack(Trackobj_intf.ITrackImplementation aTrack)
        {
            // The incoming track interface is converted to a managed Track before it is added.
            // ResetThinTracks above forwards with no arguments.
            this.GetAdaptedObject<ThickDiffPairTrackImplementation>().AddThinTrack(BaseWrapper.GetManagedWrapper<Track>(aTrack));
        }
    }

    /// <summary>
    /// Base adapter for plain tracks, deriving from KeepoutPrimitiveImplementationAdapter, and not
    /// sealed so the thick-diff-pair adapter can extend it. Its members map the
    /// ITrackImplementation getters, setters and methods onto TrackImplementation.
    /// </summary>
    internal class TrackImplementationAdapter : KeepoutPrimitiveImplementationAdapter,
        Trackobj_intf.ITrackImplementation
    {
        public TrackImplementationAdapter(BaseImplementation adaptedObject)
            : base(adaptedObject)
        {
        }

        /// <summary>
        /// The default native wrapper for tracks, which the thick-diff-pair subclass overrides.
        /// </summary>
        protected override nint CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateTrackWrapper(this);
        }

        public bool GetProperty_UseForStub()
        {
            return this.GetAdaptedObject<TrackImplementation>().UseForStub;
        }

        public void SetProperty_UseForStub(bool aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().UseForStub = aValue;
        }

        /// <summary>
        /// The coordinate getter/setter pairs read and write the lowercase x1, y1, x2 and y2
        /// members directly. No range check or conversion happens here, so any int passes through.
        /// </summary>
        public int GetProperty_X1()
        {
            return this.GetAdaptedObject<TrackImplementation>().x1;
        }

        public void SetProperty_X1(int aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().x1 = aValue;
        }


        public int GetProperty_Y1()
        {
            return this.GetAdaptedObject<TrackImplementation>().y1;
        }

        public void SetProperty_Y1(int aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().y1 = aValue;
        }

        public int GetProperty_X2()
        {
            return this.GetAdaptedObject<TrackImplementation>().x2;
        }

        public void SetProperty_X2(int aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().x2 = aValue;
        }

        public int GetProperty_Y2()
        {
            return this.GetAdaptedObject<TrackImplementation>().y2;
        }

        public void SetProperty_Y2(int aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().y2 = aValue;
        }

        /// <summary>
        /// Width uses PCBCoord.TPCBCoord rather than int and is passed through in both directions
        /// without change.
        /// </summary>
        public PCBCoord.TPCBCoord GetProperty_Width()
        {
            return this.GetAdaptedObject<TrackImplementation>().Width;
        }

        public void SetProperty_Width(PCBCoord.TPCBCoord aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().Width = aValue;
        }

        public bool GetProperty_SubnetJumper()
        {
            return this.GetAdaptedObject<TrackImplementation>().SubnetJumper;
        }

        public void SetProperty_SubnetJumper(bool aValue)
        {
            this.GetAdaptedObject<TrackImplementation>().SubnetJumper = aValue;
        }

        /// <summary>
        /// The endpoints travel as RT_PCB.TCoordPointWrapper values through the OneEnd and OtherEnd
        /// properties, separately from the x1/y1/x2/y2 accessors above.
        /// </summary>
        public RT_PCB.TCoordPointWrapper GetOneEnd()
        {
            return this.GetAdaptedObject<TrackImplementation>().OneEnd;
        }

        public RT_PCB.TCoordPointWrapper GetOtherEnd()
        {
            return this.GetAdaptedObject<TrackImplementation>().OtherEnd;
        }

        public void SetOneEnd(RT_PCB.TCoordPointWrapper oneEnd)
        {
            this.GetAdaptedObject<TrackImplementation>().OneEnd = oneEnd;
        }

        public void SetOtherEnd(RT_PCB.TCoordPointWrapper otherEnd)
        {
            this.GetAdaptedObject<TrackImplementation>().OtherEnd = otherEnd;
        }

        public void SetEndpoints(RT_PCB.TCoordPointWrapper oneEnd, RT_PCB.TCoordPointWrapper otherEnd)
        {
            // Passes both ends in one call to SetEndpoints instead of going through the OneEnd and
            // OtherEnd setters.
            this.GetAdaptedObject<TrackImplementation>().SetEndpoints(oneEnd, otherEnd);
        }

        public void ReverseEndpoints()
        {
            this.GetAdaptedObject<TrackImplementation>().ReverseEndpoints();
        }

        public bool TrackOnGrid()
        {
            return this.GetAdaptedObject<TrackImplementation>().TrackOnGrid();
        }

        public bool LeftToRightCoordinates(ref int tx1, ref int ty1, ref int tx2, ref int ty2)
        {
            // The four coordinates are passed by ref, so whatever the implementation writes
            // reaches the caller's variables. The bool result is returned unchanged.
            return this.GetAdaptedObject<TrackImplementation>().LeftToRightCoordinates(ref tx1, ref ty1, ref tx2, ref ty2);
        }

        public Melnotro.Pcb.Common.BaseGeometry.LineType CreatePCBLineSegment()
        {
            return this.GetAdaptedObject<TrackImplementation>().CreatePCBLineSegment();
        }

        public double GetLength()
        {
            // GetLength returns a double, while GetRoundedLength and SetLength work in int.
            return this.GetAdaptedObject<TrackImplementation>().GetLength();
        }

        public int GetRoundedLength()
        {
            return this.GetAdaptedObject<TrackImplementation>().GetRoundedLength();
        }

        public void SetLength(int value)
        {
            this.GetAdaptedObject<TrackImplementation>().SetLength(value);
        }

        public void SwapX()
        {
            this.GetAdaptedObject<TrackImplementation>().SwapX();
        }

        public void SwapY()
        {
            this.GetAdaptedObject<TrackImplementation>().SwapY();
        }

        public bool GetNeighbouringSMDPads(AbstractContainer_intf.IContainerImplementation aPrims)
        {
            // The container interface is converted to a managed Container before the query runs.
            // GetTouchingTracks below does the same, and both return the implementation's bool as
            // is.
            return this.GetAdaptedObject<TrackImplementation>().GetNeighbouringSMDPads(BaseWrapper.GetManagedWrapper<Container>(aPrims));
        }

        public bool GetTouchingTracks(AbstractContainer_intf.IContainerImplementation aPrims)
        {
            return this.GetAdaptedObject<TrackImplementation>().GetTouchingTracks(BaseWrapper.GetManagedWrapper<Container>(aPrims));
        }
    }
}
