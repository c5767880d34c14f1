/*
 * Presents an angular positioner as a managed object whose state lives in an implementation object
 * obtained from NativeImplementationFactory and held in the inherited implementation field. The
 * public constructors call the inherited InvokeCreateImplementation. When given a Dimension, they
 * then bind the implementation to that dimension's own implementation. Each public property routes
 * through a private GetProperty_ or SetProperty_ method that calls straight into the
 * implementation, so the wrapper keeps no copy of any point, angle, count or flag. The six
 * Calculate and Position methods take no arguments and return nothing, so whatever they compute
 * stays on the implementation side.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;


public class AngularPositioner : Positioner
{
    /// <summary>
    /// InitAfterCreation is called through Implementation, a cast of the inherited field that
    /// CreateImplementation fills, so it has to stay after the creation step. A null aDimension is
    /// not rejected: the null-conditional turns it into a null argument, and the implementation
    /// decides what that means.
    /// </summary>
    public AngularPositioner(Dimension aDimension)
        : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDimension?.Implementation);
    }

    /// <summary>
    /// Creates the implementation but binds it to no dimension, since InitAfterCreation is never
    /// called here; a positioner built this way carries only whatever state the implementation
    /// starts with.
    /// </summary>
    public AngularPositioner()
        : base(false, false)
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Both parameters are ignored and the base receives false, false just as in the public
    /// constructors. This one never calls InvokeCreateImplementation, so whether an implementation
    /// exists afterwards depends on the base constructor alone.
    /// </summary>
    protected AngularPositioner(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    /// <summary>
    /// Builds an instance through the protected constructor, so the result gets neither the
    /// creation call nor InitAfterCreation from this class.
    /// </summary>
    internal static AngularPositioner CreateDefault()
    {
        return new AngularPositioner(false, false);
    }

    /// <summary>
    /// Asks the factory's Instance for a new angular positioner implementation, passing
    /// IntPtr.Zero. It stores the result in the inherited implementation field and then hands this
    /// wrapper to it through SetManagedWrapper. The same object is stored and returned, so the
    /// field and the caller of this override hold one instance, and the typed Implementation
    /// property can reach it from then on.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateAngularPositionerImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Each private accessor pair like this one is the only path between a public property and the
    /// implementation. Nothing is cached, so every read of Line1_Positive is a fresh call and every
    /// write goes out at once.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Line1_Positive()
    {
        return Implementation.GetProperty_Line1_Positive();
    }

    void SetProperty_Line1_Positive(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Line1_Positive(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Line1_Negative()
    {
        return Implementation.GetProperty_Line1_Negative();
    }

    void SetProperty_Line1_Negative(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Line1_Negative(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Line2_Positive()
    {
        return Implementation.GetProperty_Line2_Positive();
    }

    void SetProperty_Line2_Positive(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Line2_Positive(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Line2_Negative()
    {
        return Implementation.GetProperty_Line2_Negative();
    }

    void SetProperty_Line2_Negative(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Line2_Negative(aValue);
    }
    /// <summary>
    /// The four angle accessors carry doubles unchanged: there is no range check, unit conversion
    /// or wrap-around in the wrapper, so a value such as 450.0 reaches the implementation as 450.0.
    /// </summary>
    double GetProperty_Angle1()
    {
        return Implementation.GetProperty_Angle1();
    }

    void SetProperty_Angle1(double aValue)
    {
        Implementation.SetProperty_Angle1(aValue);
    }
    double GetProperty_Angle2()
    {
        return Implementation.GetProperty_Angle2();
    }

    void SetProperty_Angle2(double aValue)
    {
        Implementation.SetProperty_Angle2(aValue);
    }
    double GetProperty_Angle3()
    {
        return Implementation.GetProperty_Angle3();
    }

    void SetProperty_Angle3(double aValue)
    {
        Implementation.SetProperty_Angle3(aValue);
    }
    double GetProperty_Angle4()
    {
        return Implementation.GetProperty_Angle4();
    }

    void SetProperty_Angle4(double aValue)
    {
        Implementation.SetProperty_Angle4(aValue);
    }
    /// <summary>
    /// A1 to A4 are four independent point accessors; setting one does nothing in the wrapper to
    /// the others or to Angle1 to Angle4.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_A1()
    {
        return Implementation.GetProperty_A1();
    }

    void SetProperty_A1(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_A1(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_A2()
    {
        return Implementation.GetProperty_A2();
    }

    void SetProperty_A2(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_A2(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_A3()
    {
        return Implementation.GetProperty_A3();
    }

    void SetProperty_A3(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_A3(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_A4()
    {
        return Implementation.GetProperty_A4();
    }

    void SetProperty_A4(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_A4(aValue);
    }
    /// <summary>
    /// Sector is an int passed through without bounds. The wrapper does not relate it to
    /// SectorStart, SectorEnd or their angles, so keeping those consistent falls to the
    /// implementation or the caller.
    /// </summary>
    int GetProperty_Sector()
    {
        return Implementation.GetProperty_Sector();
    }

    void SetProperty_Sector(int aValue)
    {
        Implementation.SetProperty_Sector(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_SectorStart()
    {
        return Implementation.GetProperty_SectorStart();
    }

    void SetProperty_SectorStart(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_SectorStart(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_SectorEnd()
    {
        return Implementation.GetProperty_SectorEnd();
    }

    void SetProperty_SectorEnd(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_SectorEnd(aValue);
    }
    double GetProperty_SectorStart_Angle()
    {
        return Implementation.GetProperty_SectorStart_Angle();
    }

    void SetProperty_SectorStart_Angle(double aValue)
    {
        Implementation.SetProperty_SectorStart_Angle(aValue);
    }
    double GetProperty_SectorEnd_Angle()
    {
        return Implementation.GetProperty_SectorEnd_Angle();
    }

    void SetProperty_SectorEnd_Angle(double aValue)
    {
        Implementation.SetProperty_SectorEnd_Angle(aValue);
    }
    /// <summary>
    /// The extension and arrow-tail setters each forward just one point; any effect on neighbouring
    /// points would come from the implementation, not from this class.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Start_Extension_Outter()
    {
        return Implementation.GetProperty_Start_Extension_Outter();
    }

    void SetProperty_Start_Extension_Outter(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Start_Extension_Outter(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_End_Extension_Outter()
    {
        return Implementation.GetProperty_End_Extension_Outter();
    }

    void SetProperty_End_Extension_Outter(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_End_Extension_Outter(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Start_Extension_Inner()
    {
        return Implementation.GetProperty_Start_Extension_Inner();
    }

    void SetProperty_Start_Extension_Inner(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Start_Extension_Inner(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_End_Extension_Inner()
    {
        return Implementation.GetProperty_End_Extension_Inner();
    }

    void SetProperty_End_Extension_Inner(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_End_Extension_Inner(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Start_ArrowTail()
    {
        return Implementation.GetProperty_Start_ArrowTail();
    }

    void SetProperty_Start_ArrowTail(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Start_ArrowTail(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_End_ArrowTail()
    {
        return Implementation.GetProperty_End_ArrowTail();
    }

    void SetProperty_End_ArrowTail(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_End_ArrowTail(aValue);
    }
    /// <summary>
    /// Start_Reference, End_Reference and Radius below are ints forwarded as is, with no check that
    /// they fall in any range.
    /// </summary>
    int GetProperty_Start_Reference()
    {
        return Implementation.GetProperty_Start_Reference();
    }

    void SetProperty_Start_Reference(int aValue)
    {
        Implementation.SetProperty_Start_Reference(aValue);
    }
    int GetProperty_End_Reference()
    {
        return Implementation.GetProperty_End_Reference();
    }

    void SetProperty_End_Reference(int aValue)
    {
        Implementation.SetProperty_End_Reference(aValue);
    }
    int GetProperty_Radius()
    {
        return Implementation.GetProperty_Radius();
    }

    void SetProperty_Radius(int aValue)
    {
        Implementation.SetProperty_Radius(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Center()
    {
        return Implementation.GetProperty_Center();
    }

    void SetProperty_Center(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Center(aValue);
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
    double GetProperty_DiffAngle()
    {
        return Implementation.GetProperty_DiffAngle();
    }

    void SetProperty_DiffAngle(double aValue)
    {
        Implementation.SetProperty_DiffAngle(aValue);
    }
    /// <summary>
    /// Swap is forwarded as a plain bool; the wrapper gives it no meaning and swaps nothing itself.
    /// </summary>
    bool GetProperty_Swap()
    {
        return Implementation.GetProperty_Swap();
    }

    void SetProperty_Swap(bool aValue)
    {
        Implementation.SetProperty_Swap(aValue);
    }
    /// <summary>
    /// CalculateAngles and the five methods after it only forward. Since they take no arguments,
    /// any input they use must already be on the implementation, whether set through the properties
    /// above or by InitAfterCreation. No call order among them is enforced here.
    /// </summary>
    public void CalculateAngles()
    {
        Implementation.CalculateAngles();
    }

    public void CalculateSectorAndRadius()
    {
        Implementation.CalculateSectorAndRadius();
    }

    public void PositionText()
    {
        Implementation.PositionText();
    }

    public void PositionArrows()
    {
        Implementation.PositionArrows();
    }

    public void PositionExtensions()
    {
        Implementation.PositionExtensions();
    }

    public void PositionArc()
    {
        Implementation.PositionArc();
    }
    /// <summary>
    /// The public properties add nothing to the private accessors: each get calls the
    /// implementation anew, so a read after any Calculate or Position call reflects what the
    /// implementation holds at that moment.
    /// </summary>
    public RT_PCB.TCoordPointWrapper Line1_Positive
    {
        get => GetProperty_Line1_Positive();
        set => SetProperty_Line1_Positive(value);
    }

    public RT_PCB.TCoordPointWrapper Line1_Negative
    {
        get => GetProperty_Line1_Negative();
        set => SetProperty_Line1_Negative(value);
    }

    public RT_PCB.TCoordPointWrapper Line2_Positive
    {
        get => GetProperty_Line2_Positive();
        set => SetProperty_Line2_Positive(value);
    }

    public RT_PCB.TCoordPointWrapper Line2_Negative
    {
        get => GetProperty_Line2_Negative();
        set => SetProperty_Line2_Negative(value);
    }

    public double Angle1
    {
        get => GetProperty_Angle1();
        set => SetProperty_Angle1(value);
    }

    public double Angle2
    {
        get => GetProperty_Angle2();
        set => SetProperty_Angle2(value);
    }

    public double Angle3
    {
        get => GetProperty_Angle3();
        set => SetProperty_Angle3(value);
    }

    public double Angle4
    {
        get => GetProperty_Angle4();
        set => SetProperty_Angle4(value);
    }

    public RT_PCB.TCoordPointWrapper A1
    {
        get => GetProperty_A1();
        set => SetProperty_A1(value);
    }

    public RT_PCB.TCoordPointWrapper A2
    {
        get => GetProperty_A2();
        set => SetProperty_A2(value);
    }

    public RT_PCB.TCoordPointWrapper A3
    {
        get => GetProperty_A3();
        set => SetProperty_A3(value);
    }

    public RT_PCB.TCoordPointWrapper A4
    {
        get => GetProperty_A4();
        set => SetProperty_A4(value);
    }

    public int Sector
    {
        get => GetProperty_Sector();
        set => SetProperty_Sector(value);
    }

    public RT_PCB.TCoordPointWrapper SectorStart
    {
        get => GetProperty_SectorStart();
        set => SetProperty_SectorStart(value);
    }

    public RT_PCB.TCoordPointWrapper SectorEnd
    {
        get => GetProperty_SectorEnd();
        set => SetProperty_SectorEnd(value);
    }

    public double SectorStart_Angle
    {
        get => GetProperty_SectorStart_Angle();
        set => SetProperty_SectorStart_Angle(value);
    }

    public double SectorEnd_Angle
    {
        get => GetProperty_SectorEnd_Angle();
        set => SetProperty_SectorEnd_Angle(value);
    }

    public RT_PCB.TCoordPointWrapper Start_Extension_Outter
    {
        get => GetProperty_Start_Extension_Outter();
        set => SetProperty_Start_Extension_Outter(value);
    }

    public RT_PCB.TCoordPointWrapper End_Extension_Outter
    {
        get => GetProperty_End_Extension_Outter();
        set => SetProperty_End_Extension_Outter(value);
    }

    public RT_PCB.TCoordPointWrapper Start_Extension_Inner
    {
        get => GetProperty_Start_Extension_Inner();
        set => SetProperty_Start_Extension_Inner(value);
    }

    public RT_PCB.TCoordPointWrapper End_Extension_Inner
    {
        get => GetProperty_End_Extension_Inner();
        set => SetProperty_End_Extension_Inner(value);
    }

    public RT_PCB.TCoordPointWrapper Start_ArrowTail
    {
        get => GetProperty_Start_ArrowTail();
        set => SetProperty_Start_ArrowTail(value);
    }

    public RT_PCB.TCoordPointWrapper End_ArrowTail
    {
        get => GetProperty_End_ArrowTail();
        set => SetProperty_End_ArrowTail(value);
    }

    public int Start_Reference
    {
        get => GetProperty_Start_Reference();
        set => SetProperty_Start_Reference(value);
    }

    public int End_Reference
    {
        get => GetProperty_End_Reference();
        set => SetProperty_End_Reference(value);
    }

    public int Radius
    {
        get => GetProperty_Radius();
        set => SetProperty_Radius(value);
    }

    public RT_PCB.TCoordPointWrapper Center
    {
        get => GetProperty_Center();
        set => SetProperty_Center(value);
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

    public double DiffAngle
    {
        get => GetProperty_DiffAngle();
        set => SetProperty_DiffAngle(value);
    }

    public bool Swap
    {
        get => GetProperty_Swap();
        set => SetProperty_Swap(value);
    }

    /// <summary>
    /// A plain C# cast of the inherited field: if the field holds another type this throws
    /// InvalidCastException. If the field is null, the property yields null and the first
    /// forwarding call throws NullReferenceException. Every accessor, every Calculate and Position
    /// method and the InitAfterCreation call go through here.
    /// </summary>
    internal Dimenobj_intf.IAngularPositionerImplementation Implementation => (Dimenobj_intf.IAngularPositionerImplementation)implementation;
}
