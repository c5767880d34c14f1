/*
 * Wraps the list of tunable segments used to tune a differential pair on a board. It exposes calls
 * to add segments from primitives, calculate initial segment lengths, remember net lengths, and
 * commit the result into a container or cancel it. The wrapper itself checks no order among these
 * calls. Length readouts come in two widths: int for net, group and segment lengths, and long for
 * signal lengths and the original and replacement pair lengths. Segments are reached by index
 * either directly or through the _Segments view that Segments returns.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

public class TunableDiffSegmentList : AbstractTunableSegmentList, TunableDiffSegmentList._Segments 
{
    /// <summary>
    /// Ties the list to its owning board. A null board is passed as null.
    /// </summary>
    public TunableDiffSegmentList(Board aOwnerBoard) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_ITunableDiffSegmentListImplementation(aOwnerBoard?.Implementation);
    }

    /// <summary>
    /// Runs no init, so no owning board is set by this constructor.
    /// </summary>
    public TunableDiffSegmentList() : base(false, false) 
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Creates no implementation, so Implementation yields null on such an instance.
    /// </summary>
    protected TunableDiffSegmentList(bool dummy1, bool dummy2) : base(false, false) { }

    internal static TunableDiffSegmentList CreateDefault()
    {
        return new TunableDiffSegmentList(false, false);
    }

    private DifferentialPair GetProperty_DiffPair()
    {
        return BaseWrapper.GetManagedWrapper<DifferentialPair>(Implementation.GetProperty_DiffPair());
    }

    private void SetProperty_DiffPair(DifferentialPair aValue)
    {
        Implementation.SetProperty_DiffPair(aValue?.Implementation);
    }

    /// <summary>
    /// Wraps the native segment at idx as TunableDiffSegment. The index is not checked here.
    /// </summary>
    private TunableDiffSegment GetProperty_TunableSegment(int idx)
    {
        return BaseWrapper.GetManagedWrapper<TunableDiffSegment>(Implementation.GetProperty_TunableSegment(idx));
    }

    private void SetProperty_TunableSegment(int idx, TunableDiffSegment aValue)
    {
        Implementation.SetProperty_TunableSegment(idx, aValue?.Implementation);
    }

    /// <summary>
    /// The Old getters return int for net, group and segment lengths and long for signal lengths.
    /// Code that adds the two kinds together should widen to long first.
    /// </summary>
    private int GetProperty_OldGroupLength()
    {
        return Implementation.GetProperty_OldGroupLength();
    }

    private long GetProperty_OldGroupSignalLength()
    {
        return Implementation.GetProperty_OldGroupSignalLength();
    }

    private int GetProperty_OldNegNetLength()
    {
        return Implementation.GetProperty_OldNegNetLength();
    }

    private long GetProperty_OldNegSignalLength()
    {
        return Implementation.GetProperty_OldNegSignalLength();
    }

    private int GetProperty_OldPosNetLength()
    {
        return Implementation.GetProperty_OldPosNetLength();
    }

    private long GetProperty_OldPosSignalLength()
    {
        return Implementation.GetProperty_OldPosSignalLength();
    }

    private int GetProperty_OldSegmentLength()
    {
        return Implementation.GetProperty_OldSegmentLength();
    }

    private int GetProperty_ReplacementSegmentlength()
    {
        return Implementation.GetProperty_ReplacementSegmentlength();
    }

    private Board GetProperty_Board()
    {
        return BaseWrapper.GetManagedWrapper<Board>(Implementation.GetProperty_Board());
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateTunableDiffSegmentListImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public void CalculateInitialSegmentLengths()
    {
        Implementation.CalculateInitialSegmentLengths();
    }

    /// <summary>
    /// onCoordToStrCallback defaults to null and is always run through
    /// CoordToStringFncMethodWrapper.Create before the native call. The same applies to the
    /// negative-net variant below.
    /// </summary>
    public string GetPositiveNetStatusString(CoordToStringFncMethod onCoordToStrCallback = null)
    {
        return Implementation.GetPositiveNetStatusString(CoordToStringFncMethodWrapper.Create(onCoordToStrCallback));
    }

    public string GetNegativeNetStatusString(CoordToStringFncMethod onCoordToStrCallback = null)
    {
        return Implementation.GetNegativeNetStatusString(CoordToStringFncMethodWrapper.Create(onCoordToStrCallback));
    }

    public void RememberNetLengths()
    {
        Implementation.RememberNetLengths();
    }

    /// <summary>
    /// The Original and Replacement methods report positive and negative net lengths as long values
    /// computed by the implementation.
    /// </summary>
    public long OriginalPosLength()
    {
        return Implementation.OriginalPosLength();
    }

    public long OriginalNegLength()
    {
        return Implementation.OriginalNegLength();
    }

    public long ReplacementPosLength()
    {
        return Implementation.ReplacementPosLength();
    }

    public long ReplacementNegLength()
    {
        return Implementation.ReplacementNegLength();
    }

    /// <summary>
    /// Passes aAccordionList as its implementation, with null passed as null.
    /// </summary>
    public void CommitChanges(Container aAccordionList)
    {
        Implementation.CommitChanges(aAccordionList?.Implementation);
    }

    public void CancelChanges()
    {
        Implementation.CancelChanges();
    }

    /// <summary>
    /// All three arguments are unwrapped independently, so any of them can reach the native call as
    /// null.
    /// </summary>
    public void PlacePrimitivesToContainer(Container aContainer, Container aRedudantSegments, Net aNet)
    {
        Implementation.PlacePrimitivesToContainer(aContainer?.Implementation, aRedudantSegments?.Implementation, aNet?.Implementation);
    }

    /// <summary>
    /// Adds a segment built natively from primitive p. A null p is passed as null.
    /// </summary>
    public void AddFromPrimitive(Primitive p)
    {
        Implementation.AddFromPrimitive(p?.Implementation);
    }

    public int OldSegmentLength
    {
        get
        {
            return GetProperty_OldSegmentLength();
        }

    }


    public int OldGroupLength
    {
        get
        {
            return GetProperty_OldGroupLength();
        }

    }


    public long OldGroupSignalLength
    {
        get
        {
            return GetProperty_OldGroupSignalLength();
        }

    }


    public int OldPosNetLength
    {
        get
        {
            return GetProperty_OldPosNetLength();
        }

    }


    public int OldNegNetLength
    {
        get
        {
            return GetProperty_OldNegNetLength();
        }

    }


    public long OldPosSignalLength
    {
        get
        {
            return GetProperty_OldPosSignalLength();
        }

    }


    public long OldNegSignalLength
    {
        get
        {
            return GetProperty_OldNegSignalLength();
        }

    }


    public DifferentialPair DiffPair
    {
        get
        {
            return GetProperty_DiffPair();
        }

        set
        {
            SetProperty_DiffPair(value);
        }

    }


    /// <summary>
    /// Returns this object viewed as _Segments, so Segments[i] and this[i] use the same
    /// TunableSegment getter and setter.
    /// </summary>
    public _Segments Segments
    {
        get
        {
            return this;
        }

    }


    /// <summary>
    /// Explicit implementation, reachable only through an _Segments reference.
    /// </summary>
    TunableDiffSegment _Segments.this[int idx]
    {
        get
        {
            return GetProperty_TunableSegment(idx);
        }

        set
        {
            SetProperty_TunableSegment(idx, value);
        }

    }


    public TunableDiffSegment this[int idx]
    {
        get
        {
            return GetProperty_TunableSegment(idx);
        }

        set
        {
            SetProperty_TunableSegment(idx, value);
        }

    }


    public int ReplacementSegmentLength
    {
        get
        {
            return GetProperty_ReplacementSegmentlength();
        }

    }


    public Board Board
    {
        get
        {
            return GetProperty_Board();
        }

    }


    internal AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation Implementation
    {
        get
        {
            return (AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation)implementation;
        }

    }


    /// <summary>
    /// Declares just the segment indexer, so Segments exposes nothing else of the list.
    /// </summary>
    public interface _Segments 
    {
        TunableDiffSegment this[int idx]
        {
            get;
            set;
        }

    }

}
