/*
 * Presents a radial positioner as a managed object backed by an implementation from
 * NativeImplementationFactory, created and optionally bound to a Dimension as the other
 * positioners are. Each point, angle, distance and flag property goes through a private accessor
 * pair straight to the implementation, so the wrapper keeps no values of its own. PositionText,
 * PositionArrows and PositionLines forward with no arguments. AlignPointToClosestAngle is the one
 * call that passes data in and can hand results back to the caller through ref parameters.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;


public class RadialPositioner : Positioner
{
    /// <summary>
    /// The creation step must come first because InitAfterCreation is called through
    /// Implementation, a cast of the field CreateImplementation fills; a null aDimension is passed
    /// on as null.
    /// </summary>
    public RadialPositioner(Dimension aDimension)
        : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDimension?.Implementation);
    }

    /// <summary>
    /// Leaves the implementation unbound to any dimension, since InitAfterCreation is not called.
    /// </summary>
    public RadialPositioner()
        : base(false, false)
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Ignores both arguments and does not call InvokeCreateImplementation, so CreateDefault
    /// returns an instance whose implementation depends on the base constructor alone.
    /// </summary>
    protected RadialPositioner(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    internal static RadialPositioner CreateDefault()
    {
        return new RadialPositioner(false, false);
    }

    /// <summary>
    /// Obtains a radial positioner implementation for IntPtr.Zero, stores it in the inherited field
    /// before calling SetManagedWrapper with this wrapper, and returns that same instance.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateRadialPositionerImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// The Anchor, Tail and Line accessors come in _Positive and _Negative pairs, each forwarded
    /// separately; setting one side changes nothing on the other in the wrapper.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Anchor_Positive()
    {
        return Implementation.GetProperty_Anchor_Positive();
    }

    void SetProperty_Anchor_Positive(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Anchor_Positive(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Anchor_Negative()
    {
        return Implementation.GetProperty_Anchor_Negative();
    }

    void SetProperty_Anchor_Negative(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Anchor_Negative(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Tail_Positive()
    {
        return Implementation.GetProperty_Tail_Positive();
    }

    void SetProperty_Tail_Positive(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Tail_Positive(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Tail_Negative()
    {
        return Implementation.GetProperty_Tail_Negative();
    }

    void SetProperty_Tail_Negative(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Tail_Negative(aValue);
    }
    /// <summary>
    /// PreTail and Tail are distinct points on the implementation, each with its own accessor pair,
    /// and the wrapper derives neither from the other.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_PreTail()
    {
        return Implementation.GetProperty_PreTail();
    }

    void SetProperty_PreTail(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_PreTail(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Tail()
    {
        return Implementation.GetProperty_Tail();
    }

    void SetProperty_Tail(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Tail(aValue);
    }
    /// <summary>
    /// Kink, KinkAngle and KinkDist are three separate values. Writing one through the wrapper does
    /// not touch the other two, so any link among them is kept, if at all, by the implementation.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Kink()
    {
        return Implementation.GetProperty_Kink();
    }

    void SetProperty_Kink(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Kink(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Line_Positive()
    {
        return Implementation.GetProperty_Line_Positive();
    }

    void SetProperty_Line_Positive(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Line_Positive(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Line_Negative()
    {
        return Implementation.GetProperty_Line_Negative();
    }

    void SetProperty_Line_Negative(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Line_Negative(aValue);
    }
    double GetProperty_KinkAngle()
    {
        return Implementation.GetProperty_KinkAngle();
    }

    void SetProperty_KinkAngle(double aValue)
    {
        Implementation.SetProperty_KinkAngle(aValue);
    }
    int GetProperty_KinkDist()
    {
        return Implementation.GetProperty_KinkDist();
    }

    void SetProperty_KinkDist(int aValue)
    {
        Implementation.SetProperty_KinkDist(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_TextPoint()
    {
        return Implementation.GetProperty_TextPoint();
    }

    void SetProperty_TextPoint(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_TextPoint(aValue);
    }
    double GetProperty_TextAngle()
    {
        return Implementation.GetProperty_TextAngle();
    }

    void SetProperty_TextAngle(double aValue)
    {
        Implementation.SetProperty_TextAngle(aValue);
    }
    /// <summary>
    /// TextDist, like KinkDist and Radius, is an int forwarded without bounds or scaling.
    /// </summary>
    int GetProperty_TextDist()
    {
        return Implementation.GetProperty_TextDist();
    }

    void SetProperty_TextDist(int aValue)
    {
        Implementation.SetProperty_TextDist(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Center()
    {
        return Implementation.GetProperty_Center();
    }

    void SetProperty_Center(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Center(aValue);
    }
    double GetProperty_Angle()
    {
        return Implementation.GetProperty_Angle();
    }

    void SetProperty_Angle(double aValue)
    {
        Implementation.SetProperty_Angle(aValue);
    }
    int GetProperty_Radius()
    {
        return Implementation.GetProperty_Radius();
    }

    void SetProperty_Radius(int aValue)
    {
        Implementation.SetProperty_Radius(aValue);
    }
    /// <summary>
    /// MinAngle and MaxAngle are set independently and never compared here, so a pair such as 90.0
    /// and 30.0 reaches the implementation exactly as given.
    /// </summary>
    double GetProperty_MinAngle()
    {
        return Implementation.GetProperty_MinAngle();
    }

    void SetProperty_MinAngle(double aValue)
    {
        Implementation.SetProperty_MinAngle(aValue);
    }
    double GetProperty_MaxAngle()
    {
        return Implementation.GetProperty_MaxAngle();
    }

    void SetProperty_MaxAngle(double aValue)
    {
        Implementation.SetProperty_MaxAngle(aValue);
    }
    /// <summary>
    /// InCircle is forwarded as a plain bool; the wrapper acts on it in no way.
    /// </summary>
    bool GetProperty_InCircle()
    {
        return Implementation.GetProperty_InCircle();
    }

    void SetProperty_InCircle(bool aValue)
    {
        Implementation.SetProperty_InCircle(aValue);
    }
    /// <summary>
    /// OldKink is its own stored point; the wrapper does not copy Kink into it when Kink is set.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_OldKink()
    {
        return Implementation.GetProperty_OldKink();
    }

    void SetProperty_OldKink(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_OldKink(aValue);
    }
    /// <summary>
    /// These three forwarding methods take no arguments, so all they use or change is state on the
    /// implementation, and no order among them is enforced here.
    /// </summary>
    public void PositionText()
    {
        Implementation.PositionText();
    }

    public void PositionArrows()
    {
        Implementation.PositionArrows();
    }

    public void PositionLines()
    {
        Implementation.PositionLines();
    }

    /// <summary>
    /// The ref parameters alias the caller's own variables straight through to the implementation,
    /// so any new point or angle it assigns is in those variables when this returns; center and the
    /// two bounds go by value. The bounds are arguments rather than the MinAngle and MaxAngle
    /// properties, so a caller wanting the stored limits reads them first, for example
    /// AlignPointToClosestAngle(ref p, Center, ref a, MinAngle, MaxAngle).
    /// </summary>
    public void AlignPointToClosestAngle(ref RT_PCB.TCoordPointWrapper point, RT_PCB.TCoordPointWrapper center, ref double angle, double minAngle, double maxAngle)
    {
        Implementation.AlignPointToClosestAngle(ref point, center, ref angle, minAngle, maxAngle);
    }
    /// <summary>
    /// Each public property getter calls the implementation anew, so a read after any forwarding
    /// call returns whatever the implementation holds then.
    /// </summary>
    public RT_PCB.TCoordPointWrapper Anchor_Positive
    {
        get => GetProperty_Anchor_Positive();
        set => SetProperty_Anchor_Positive(value);
    }

    public RT_PCB.TCoordPointWrapper Anchor_Negative
    {
        get => GetProperty_Anchor_Negative();
        set => SetProperty_Anchor_Negative(value);
    }

    public RT_PCB.TCoordPointWrapper Tail_Positive
    {
        get => GetProperty_Tail_Positive();
        set => SetProperty_Tail_Positive(value);
    }

    public RT_PCB.TCoordPointWrapper Tail_Negative
    {
        get => GetProperty_Tail_Negative();
        set => SetProperty_Tail_Negative(value);
    }

    public RT_PCB.TCoordPointWrapper PreTail
    {
        get => GetProperty_PreTail();
        set => SetProperty_PreTail(value);
    }

    public RT_PCB.TCoordPointWrapper Tail
    {
        get => GetProperty_Tail();
        set => SetProperty_Tail(value);
    }

    public RT_PCB.TCoordPointWrapper Kink
    {
        get => GetProperty_Kink();
        set => SetProperty_Kink(value);
    }

    public RT_PCB.TCoordPointWrapper Line_Positive
    {
        get => GetProperty_Line_Positive();
        set => SetProperty_Line_Positive(value);
    }

    public RT_PCB.TCoordPointWrapper Line_Negative
    {
        get => GetProperty_Line_Negative();
        set => SetProperty_Line_Negative(value);
    }

    public double KinkAngle
    {
        get => GetProperty_KinkAngle();
        set => SetProperty_KinkAngle(value);
    }

    public int KinkDist
    {
        get => GetProperty_KinkDist();
        set => SetProperty_KinkDist(value);
    }

    public RT_PCB.TCoordPointWrapper TextPoint
    {
        get => GetProperty_TextPoint();
        set => SetProperty_TextPoint(value);
    }

    public double TextAngle
    {
        get => GetProperty_TextAngle();
        set => SetProperty_TextAngle(value);
    }

    public int TextDist
    {
        get => GetProperty_TextDist();
        set => SetProperty_TextDist(value);
    }

    public RT_PCB.TCoordPointWrapper Center
    {
        get => GetProperty_Center();
        set => SetProperty_Center(value);
    }

    public double Angle
    {
        get => GetProperty_Angle();
        set => SetProperty_Angle(value);
    }

    public int Radius
    {
        get => GetProperty_Radius();
        set => SetProperty_Radius(value);
    }

    public double MinAngle
    {
        get => GetProperty_MinAngle();
        set => SetProperty_MinAngle(value);
    }

    public double MaxAngle
    {
        get => GetProperty_MaxAngle();
        set => SetProperty_MaxAngle(value);
    }

    public bool InCircle
    {
        get => GetProperty_InCircle();
        set => SetProperty_InCircle(value);
    }

    public RT_PCB.TCoordPointWrapper OldKink
    {
        get => GetProperty_OldKink();
        set => SetProperty_OldKink(value);
    }

    /// <summary>
    /// A cast of the inherited field: another type throws InvalidCastException, and a null field
    /// yields null so each forwarding call throws NullReferenceException.
    /// </summary>
    internal Dimenobj_intf.IRadialPositionerImplementation Implementation => (Dimenobj_intf.IRadialPositionerImplementation)implementation;
}
