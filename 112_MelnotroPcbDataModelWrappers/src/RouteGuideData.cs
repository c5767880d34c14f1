/*
 * Holds a route guide's settings on a board: layers, start and end points, guide width, three
 * connection containers, a width factor, a color layer and a polygon opacity. The wrapper stores
 * none of these. Each property calls a public GetProperty_F…Direct or SetProperty_F…Direct method,
 * which forwards to the native implementation. Board and Container values are unwrapped to their
 * Implementation when set and mapped back through GetManagedWrapper when read, while layer, point
 * and numeric values pass unchanged.
 */
using System;

using PCBDataModel.Interfaces;



namespace Melnotro.Pcb.DataModel.Wrappers
{
public class RouteGuideData : ContainedObject
{

    #region Constructors
    /// <summary>
    /// The board is unwrapped and given to InitAfterCreation; the parameterless constructor below
    /// skips that call and passes no board.
    /// </summary>
    public RouteGuideData(Board aBoard) : base(false, false) {
        InvokeCreateImplementation();

        Implementation.InitAfterCreation(aBoard? .Implementation);
    }

    public RouteGuideData() : base(false, false) {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Both flags are ignored and no implementation is created here; CreateDefault reaches this
    /// overload.
    /// </summary>
    protected RouteGuideData(bool dummy1, bool dummy2) : base(false, false) {}

    internal static RouteGuideData CreateDefault()
    {
        return new RouteGuideData(false, false);
    }

    /// <summary>
    /// The factory makes the implementation with IntPtr.Zero, and it is bound to this wrapper
    /// before being stored and returned.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateRouteGuideDataImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    #endregion



    #region Properties

    /// <summary>
    /// Both the property and its Direct methods are public, so callers may use either and both take
    /// the same path to the implementation.
    /// </summary>
    public Board Board
    {
        get {return GetProperty_FBoardDirect();}
        set {SetProperty_FBoardDirect(value);}
    }

    public RT_PCB.TV7_LayerWrapper Layer
    {
        get {return GetProperty_FLayerDirect();}
        set {SetProperty_FLayerDirect(value);}
    }

    public RT_PCB.TV7_LayerWrapper CurrentLayer
    {
        get {return GetProperty_FCurrentLayerDirect();}
        set {SetProperty_FCurrentLayerDirect(value);}
    }

    public RT_PCB.TCoordPointWrapper StartPoint
    {
        get {return GetProperty_FStartPointDirect();}
        set {SetProperty_FStartPointDirect(value);}
    }

    public RT_PCB.TCoordPointWrapper EndPoint
    {
        get {return GetProperty_FEndPointDirect();}
        set {SetProperty_FEndPointDirect(value);}
    }

    /// <summary>
    /// A plain int passed through; the wrapper applies no range check.
    /// </summary>
    public int GuideWidth
    {
        get {return GetProperty_FGuideWidthDirect();}
        set {SetProperty_FGuideWidthDirect(value);}
    }

    /// <summary>
    /// Assigning null passes null to the implementation, because the ?. in the Direct setter skips
    /// the unwrap.
    /// </summary>
    public Container GuideConnections
    {
        get {return GetProperty_FGuideConnectionsDirect();}
        set {SetProperty_FGuideConnectionsDirect(value);}
    }

    public Container StartConnections
    {
        get {return GetProperty_FStartConnectionsDirect();}
        set {SetProperty_FStartConnectionsDirect(value);}
    }

    public Container EndConnections
    {
        get {return GetProperty_FEndConnectionsDirect();}
        set {SetProperty_FEndConnectionsDirect(value);}
    }

    /// <summary>
    /// A double, while PolygonOpacity below is a float; neither is converted or clamped by the
    /// wrapper.
    /// </summary>
    public double WidthFactor
    {
        get {return GetProperty_FWidthFactorDirect();}
        set {SetProperty_FWidthFactorDirect(value);}
    }

    public RT_PCB.TV7_LayerWrapper ColorLayer
    {
        get {return GetProperty_FColorLayerDirect();}
        set {SetProperty_FColorLayerDirect(value);}
    }

    public float PolygonOpacity
    {
        get {return GetProperty_FPolygonOpacityDirect();}
        set {SetProperty_FPolygonOpacityDirect(value);}
    }


    #endregion


    #region Native access
    /// <summary>
    /// Maps the native board to its managed Board wrapper; the three Container getters map their
    /// results the same way.
    /// </summary>
    public Board GetProperty_FBoardDirect()
    {
        return GetManagedWrapper<Board>(Implementation.GetProperty_FBoardDirect());
    }

    /// <summary>
    /// A null board is forwarded as null.
    /// </summary>
    public void SetProperty_FBoardDirect(Board value)
    {
        Implementation.SetProperty_FBoardDirect(value?.Implementation);
    }
    /// <summary>
    /// Layer and point wrapper values are handed over as they are, with no Implementation unwrap.
    /// </summary>
    public RT_PCB.TV7_LayerWrapper GetProperty_FLayerDirect()
    {
        return Implementation.GetProperty_FLayerDirect();
    }

    public void SetProperty_FLayerDirect(RT_PCB.TV7_LayerWrapper value)
    {
        Implementation.SetProperty_FLayerDirect(value);
    }
    public RT_PCB.TV7_LayerWrapper GetProperty_FCurrentLayerDirect()
    {
        return Implementation.GetProperty_FCurrentLayerDirect();
    }

    public void SetProperty_FCurrentLayerDirect(RT_PCB.TV7_LayerWrapper value)
    {
        Implementation.SetProperty_FCurrentLayerDirect(value);
    }
    public RT_PCB.TCoordPointWrapper GetProperty_FStartPointDirect()
    {
        return Implementation.GetProperty_FStartPointDirect();
    }

    public void SetProperty_FStartPointDirect(RT_PCB.TCoordPointWrapper value)
    {
        Implementation.SetProperty_FStartPointDirect(value);
    }
    public RT_PCB.TCoordPointWrapper GetProperty_FEndPointDirect()
    {
        return Implementation.GetProperty_FEndPointDirect();
    }

    public void SetProperty_FEndPointDirect(RT_PCB.TCoordPointWrapper value)
    {
        Implementation.SetProperty_FEndPointDirect(value);
    }
    public int GetProperty_FGuideWidthDirect()
    {
        return Implementation.GetProperty_FGuideWidthDirect();
    }

    public void SetProperty_FGuideWidthDirect(int value)
    {
        Implementation.SetProperty_FGuideWidthDirect(value);
    }
    public Container GetProperty_FGuideConnectionsDirect()
    {
        return GetManagedWrapper<Container>(Implementation.GetProperty_FGuideConnectionsDirect());
    }

    public void SetProperty_FGuideConnectionsDirect(Container value)
    {
        Implementation.SetProperty_FGuideConnectionsDirect(value?.Implementation);
    }
    public Container GetProperty_FStartConnectionsDirect()
    {
        return GetManagedWrapper<Container>(Implementation.GetProperty_FStartConnectionsDirect());
    }

    public void SetProperty_FStartConnectionsDirect(Container value)
    {
        Implementation.SetProperty_FStartConnectionsDirect(value?.Implementation);
    }
    public Container GetProperty_FEndConnectionsDirect()
    {
        return GetManagedWrapper<Container>(Implementation.GetProperty_FEndConnectionsDirect());
    }

    public void SetProperty_FEndConnectionsDirect(Container value)
    {
        Implementation.SetProperty_FEndConnectionsDirect(value?.Implementation);
    }
    public double GetProperty_FWidthFactorDirect()
    {
        return Implementation.GetProperty_FWidthFactorDirect();
    }

    public void SetProperty_FWidthFactorDirect(double value)
    {
        Implementation.SetProperty_FWidthFactorDirect(value);
    }
    public RT_PCB.TV7_LayerWrapper GetProperty_FColorLayerDirect()
    {
        return Implementation.GetProperty_FColorLayerDirect();
    }

    public void SetProperty_FColorLayerDirect(RT_PCB.TV7_LayerWrapper value)
    {
        Implementation.SetProperty_FColorLayerDirect(value);
    }
    public float GetProperty_FPolygonOpacityDirect()
    {
        return Implementation.GetProperty_FPolygonOpacityDirect();
    }

    public void SetProperty_FPolygonOpacityDirect(float value)
    {
        Implementation.SetProperty_FPolygonOpacityDirect(value);
    }

    #endregion

    /// <summary>
    /// Each read casts the inherited implementation field to the route-guide interface.
    /// </summary>
    internal AutoRouteGuide_intf.IRouteGuideDataImplementation Implementation { get { return (AutoRouteGuide_intf.IRouteGuideDataImplementation)implementation; } }

}
}
