/*
 * Presents a center positioner as a managed object backed by an implementation from
 * NativeImplementationFactory, created and optionally bound to a Dimension in the same way as the
 * other positioners here. Its eight properties pass every read and write through private accessors
 * to the implementation, and PositionCross is its one operation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;


public class CenterPositioner : Positioner
{
    /// <summary>
    /// InitAfterCreation runs on the implementation just created, so it stays after
    /// InvokeCreateImplementation; a null aDimension arrives there as null rather than failing
    /// here.
    /// </summary>
    public CenterPositioner(Dimension aDimension)
        : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDimension?.Implementation);
    }

    public CenterPositioner()
        : base(false, false)
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Ignores both arguments and skips InvokeCreateImplementation, which is what CreateDefault
    /// relies on to build an instance without the creation call from this class.
    /// </summary>
    protected CenterPositioner(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    internal static CenterPositioner CreateDefault()
    {
        return new CenterPositioner(false, false);
    }

    /// <summary>
    /// Gets a center positioner implementation for IntPtr.Zero, keeps it in the inherited field
    /// that Implementation casts, and hands this wrapper to it before returning it.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateCenterPositionerImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    RT_PCB.TCoordPointWrapper GetProperty_Top()
    {
        return Implementation.GetProperty_Top();
    }

    void SetProperty_Top(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Top(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Bottom()
    {
        return Implementation.GetProperty_Bottom();
    }

    void SetProperty_Bottom(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Bottom(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Left()
    {
        return Implementation.GetProperty_Left();
    }

    void SetProperty_Left(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Left(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Right()
    {
        return Implementation.GetProperty_Right();
    }

    void SetProperty_Right(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Right(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_TextPoint()
    {
        return Implementation.GetProperty_TextPoint();
    }

    void SetProperty_TextPoint(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_TextPoint(aValue);
    }
    RT_PCB.TCoordPointWrapper GetProperty_Center()
    {
        return Implementation.GetProperty_Center();
    }

    void SetProperty_Center(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Center(aValue);
    }
    /// <summary>
    /// Radius is an int and Angle a double, both forwarded without range checks, conversion or
    /// caching.
    /// </summary>
    int GetProperty_Radius()
    {
        return Implementation.GetProperty_Radius();
    }

    void SetProperty_Radius(int aValue)
    {
        Implementation.SetProperty_Radius(aValue);
    }
    double GetProperty_Angle()
    {
        return Implementation.GetProperty_Angle();
    }

    void SetProperty_Angle(double aValue)
    {
        Implementation.SetProperty_Angle(aValue);
    }
    /// <summary>
    /// Takes and returns nothing, so whatever it uses or changes is state held on the
    /// implementation.
    /// </summary>
    public void PositionCross()
    {
        Implementation.PositionCross();
    }
    public RT_PCB.TCoordPointWrapper Top
    {
        get => GetProperty_Top();
        set => SetProperty_Top(value);
    }

    public RT_PCB.TCoordPointWrapper Bottom
    {
        get => GetProperty_Bottom();
        set => SetProperty_Bottom(value);
    }

    public RT_PCB.TCoordPointWrapper Left
    {
        get => GetProperty_Left();
        set => SetProperty_Left(value);
    }

    public RT_PCB.TCoordPointWrapper Right
    {
        get => GetProperty_Right();
        set => SetProperty_Right(value);
    }

    public RT_PCB.TCoordPointWrapper TextPoint
    {
        get => GetProperty_TextPoint();
        set => SetProperty_TextPoint(value);
    }

    public RT_PCB.TCoordPointWrapper Center
    {
        get => GetProperty_Center();
        set => SetProperty_Center(value);
    }

    public int Radius
    {
        get => GetProperty_Radius();
        set => SetProperty_Radius(value);
    }

    public double Angle
    {
        get => GetProperty_Angle();
        set => SetProperty_Angle(value);
    }

    /// <summary>
    /// A cast of the inherited field: another type throws InvalidCastException, and a null field
    /// makes every forwarding call throw NullReferenceException.
    /// </summary>
    internal Dimenobj_intf.ICenterPositionerImplementation Implementation => (Dimenobj_intf.ICenterPositionerImplementation)implementation;
}
