/*
 * Wraps one track segment of a differential pair tuning list. It is built from an original
 * primitive and, optionally, its owning TunableDiffSegmentList. Besides the usual create-link-init
 * constructors, it offers four leg-length readouts: original and current lengths for the positive
 * and negative legs. All four are computed by the implementation and returned as int.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

public class TunableDiffTrackSegment : TunableDiffSegment 
{
    /// <summary>
    /// Owner and original segment are both unwrapped with ?., so either may reach the native init
    /// as null.
    /// </summary>
    public TunableDiffTrackSegment(TunableDiffSegmentList aOwner, Primitive aOriginalSegment) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_ITunableDiffTrackSegmentImplementation(aOwner?.Implementation, aOriginalSegment?.Implementation);
    }

    /// <summary>
    /// Initializes from the original segment alone, with no owning list.
    /// </summary>
    public TunableDiffTrackSegment(Primitive aOriginalSegment) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aOriginalSegment?.Implementation);
    }

    /// <summary>
    /// Runs no init, so neither owner nor original segment is set.
    /// </summary>
    public TunableDiffTrackSegment() : base(false, false) 
    {
        InvokeCreateImplementation();
    }

    protected TunableDiffTrackSegment(bool dummy1, bool dummy2) : base(false, false) { }

    internal static TunableDiffTrackSegment CreateDefault()
    {
        return new TunableDiffTrackSegment(false, false);
    }

    /// <summary>
    /// Stores the factory's track segment implementation in the inherited field and registers this
    /// wrapper on it.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateTunableDiffTrackSegmentImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public int OriginalPosLegLength()
    {
        return Implementation.OriginalPosLegLength();
    }

    public int OriginalNegLegLength()
    {
        return Implementation.OriginalNegLegLength();
    }

    public int CurrentPosLegLength()
    {
        return Implementation.CurrentPosLegLength();
    }

    public int CurrentNegLegLength()
    {
        return Implementation.CurrentNegLegLength();
    }

    /// <summary>
    /// Casts the inherited field to the track segment interface. A null field gives null, and a
    /// field of another type throws InvalidCastException.
    /// </summary>
    internal AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation Implementation
    {
        get
        {
            return (AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation)implementation;
        }

    }


}
