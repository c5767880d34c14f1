using System;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Represents a wirebond primitive
/// </summary>
public class Wirebond : Track
{
    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public Wirebond()
        : base(false, false)
    {
        // The base constructor is passed (false, false) so it builds no implementation itself;
        // this call must come first because Implementation is null until CreateImplementation has
        // run.
        InvokeCreateImplementation();
        // A fresh default WirebondTemplate is created for each such wirebond, so wirebonds built
        // this way share no template until Apply is called with a common one.
        Implementation.InitAfterCreation_IWirebondImplementation(new WirebondTemplate().Implementation);
    }

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    /// <param name="aWirebondTemplate"> A WirebondTemplate </param>
    public Wirebond(WirebondTemplate aWirebondTemplate)
        : base(false, false)
    {
        InvokeCreateImplementation();
        // A null template is passed on as null; this wrapper does not substitute a default in that
        // case.
        Implementation.InitAfterCreation_IWirebondImplementation(aWirebondTemplate?.Implementation);
    }

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    /// <param name="aDMPrimitive"> aDMPrimitive is the empty object </param>
    public Wirebond(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
        : base(false, false)
    {
        InvokeCreateImplementation();
        // This overload initialises from an existing data model primitive rather than from a
        // template, so no WirebondTemplate is created here.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Builds a wrapper with no implementation at all; the flags are ignored and only exist to give
    /// this overload a distinct signature.
    /// </summary>
    protected Wirebond(bool dummy1, bool dummy2)
        : base(false, false) { }

    /// <summary>
    /// Used where a wrapper must exist before its implementation is attached, so nothing in this
    /// instance may touch Implementation until one is set.
    /// </summary>
    internal static Wirebond CreateDefault()
        => new Wirebond(false, false);

    /// <summary>
    /// The factory is called with IntPtr.Zero, and the back-reference is set before returning so
    /// lookups from the native object can resolve to this same wrapper.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateWirebondImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// The cast assumes implementation came from CreateWirebondImplementation; it throws
    /// InvalidCastException if another implementation type was stored.
    /// </summary>
    internal new WirebondObj_intf.IWirebondImplementation Implementation => (WirebondObj_intf.IWirebondImplementation)implementation;


    /// <summary>
    /// GetPrimitivesAtStart returns a Container with the primitives at the start of the wirebond.
    /// </summary>
    /// <returns> Returns the Container of the primitives at the start of the wirebond. </returns> 
    public Container GetPrimitivesAtStart()
        => GetManagedWrapper<Container>
           (Implementation.GetPrimitivesAtStart());

    /// <summary>
    /// GetPrimitivesAtEnd returns a Container with the primitives at the end of the wirebond.
    /// </summary>
    /// <returns> Returns the Container of the primitives at the end of the wirebond. </returns> 
    public Container GetPrimitivesAtEnd()
        => GetManagedWrapper<Container>
           (Implementation.GetPrimitivesAtEnd());

    /// <summary>
    /// Exposes the wirebond properties via a WirebondTemplate object to apply onto this wirebond object.
    /// All wirebonds can use the same WirebondTemplate object. This is so that you can change the properties
    /// of all wirebonds using the same WirebondTemplate by applying a different WirebondTemplate onto them
    /// </summary>
    /// <param name="aWirebondTemplate"> A WirebondTemplate </param>
    public void Apply(WirebondTemplate aWirebondTemplate)
    {
        // Passing null forwards null to the implementation; how that is handled depends on the
        // implementation, not on this wrapper.
        Implementation.Apply(aWirebondTemplate?.Implementation);
    }

    /// <summary>
    /// Exposes the wirebond properties via a WirebondTemplate object.
    /// All wirebonds can use the same WirebondTemplate object. This is so that you can change the properties
    /// of all wirebonds using the same WirebondTemplate by applying a different WirebondTemplate onto them
    /// </summary>
    /// <returns> Returns WirebondTemplate object that represents the wirebond properties </returns> 
    public WirebondTemplate GetState_WirebondTemplate()
        => GetManagedWrapper<WirebondTemplate>
           (Implementation.GetState_WirebondTemplate());

    /// <summary>
    /// The Wirebond object on PCB documents has an internal 3D model that is updated whenever
    /// some changes are made either from the script or the user. Because of that, if you need
    /// to Get the 3D mesh of the wirebond (using GetStartPointShapeMesh or GetEndPointShapeMesh,
    /// which both return a TCoordMesh),
    /// you should use Build() to rebuild the 3D model of the wirebond before calling those functions
    /// </summary>
    public void Build()
    {
        // Call after changing heights, length, bodies or colour and before reading the meshes,
        // otherwise the meshes can reflect the previous geometry.
        Implementation.Build();
    }

    /// <summary>
    /// GetState_Count returns the primitive count assuming the coordinates in 3D.
    /// </summary>
    /// return Result is an Integer
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int GetState_Count()
        => Implementation.GetState_Count();

    /// <summary>
    /// GetState_Point returns the point at the index (aIndex) assuming the coordinates in 3D
    /// aStartPoint is the X,Y,Z and Layer of the start of the wirebond 
    /// aEndPoint is the X,Y,Z and Layer of the end of the wirebond 
    /// </summary>
    /// <param name="aStartPoint"> 3D coordinate (X, Y, Z, Layer) of the start of the Wirebond </param>
    /// <param name="aEndPoint"> 3D coordinate (X, Y, Z, Layer) of the end of the Wirebond </param>
    /// <param name="aIndex"> The index of the Wirebond node, as shown by the Properties of
    /// a selected Wirebond and also the WireLoopDescriptorString </param>
    /// <returns> 
    /// Result is a TCoordPoint3D
    /// Returns a Result 
    /// </returns> 
    public RT_PCB.TCoordPoint3D GetState_Point(RT_PCB.TCoordPoint3D aStartPoint, RT_PCB.TCoordPoint3D aEndPoint, int aIndex)
        => Implementation.GetState_Point(aStartPoint, aEndPoint, aIndex);

    /// <summary>
    /// GetState_Length3D returns the Length3D of the wirebond. Unlike Wirebond.Length, which is a 2D length in XY plane,
    /// Length3D is the actual length of the wirebond including height differences. This corresponds to the 3D Length of a wirebond
    /// which can be seen in the 3D Wirebond Template Dialog.
    /// </summary>
    /// <returns> 
    /// Returns a Result of type Integer
    /// </returns> 
    public int GetState_Length3D()
        => Implementation.GetState_Length3D();

    /// <summary>
    /// SetState_Length3D sets the Length3D of the wirebond. Unlike Wirebond.Length, which is a 2D length in XY plane,
    /// Length3D is the actual length of the wirebond including height differences. This corresponds to the 3D Length of a wirebond
    /// which can be seen in the 3D Wirebond Template Dialog.
    /// </summary>
    /// <param name="aValue"> Integer value of new Length3D </param>
    public void SetState_Length3D(int aValue)
    {
        // Length3D includes height differences, so it is never shorter than the planar Length for
        // the same end points; for example a 300 planar run with a 400 height change gives 500.
        Implementation.SetState_Length3D(aValue);
    }

    /// <summary>
    /// GetState_WireBody returns the Generic Component Body associated with the Wirebond, or nil if it is not set.
    /// </summary>
    /// return Result is an IPCBDM_ComponentBody
    /// <returns> 
    /// returns Result
    /// </returns> 
    public ComponentBody GetState_WireBody()
        => GetManagedWrapper<ComponentBody>
           (Implementation.GetState_WireBody());

    /// <summary>
    /// GetState_WireBody returns the Generic Component Body associated with the Wirebond, or nil if it is not set.
    /// If Sync is true, the 3D Model of the Wirebond is rebuilt before returning the Generic Component Body.
    /// </summary>
    /// <param name="sync">wires components geometry and wirebond models so that their heights and x/y coordinates align</param>
    /// return Result is an IPCBDM_ComponentBody
    /// <returns> 
    /// returns Result
    /// </returns> 
    public ComponentBody GetState_WireBody(bool sync)
        => GetManagedWrapper<ComponentBody>
           (Implementation.GetState_WireBody(sync));

    /// <summary>
    /// GetState_StartHeight returns the height of the wirebond at the start or the gold plated pad. The wirebond body starts at this height from the pad surface.
    /// </summary>
    /// return Result is an Integer 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int GetState_StartHeight()
        => Implementation.GetState_StartHeight();

    /// <summary>
    /// SetState_StartHeight sets the height of the wirebond at the start or the gold plated pad. The wirebond body starts at this height from the pad surface.
    /// </summary>
    /// <param name="aValue"> Integer, start height of wirebond </param>
    public void SetState_StartHeight(int aValue)
    {
        // The value is passed through unchanged; no range or sign check happens in this wrapper.
        Implementation.SetState_StartHeight(aValue);
    }

    /// <summary>
    /// GetState_EndHeight returns the height of the wirebond at the end or the gold plated pad. The wirebond body ends at this height from the pad surface.
    /// </summary>
    /// return Result is an Integer 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int GetState_EndHeight()
        => Implementation.GetState_EndHeight();

    /// <summary>
    /// SetState_EndHeight sets the height of the wirebond at the end or the gold plated pad. The wirebond body ends at this height from the pad surface.
    /// </summary>
    /// <param name="aValue"> Integer, end height of wirebond </param>
    public void SetState_EndHeight(int aValue)
    {
        Implementation.SetState_EndHeight(aValue);
    }

    /// <summary>
    /// GetState_Start3DBody returns a pad object, which is the gold plated pad at the start (connection pad). The wirebond body starts at this pad.
    /// </summary>
    /// return Result is an IPCBDM_Pad 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public Primitive? GetState_Start3DBody()
        => GetManagedWrapper<Primitive>(Implementation.GetState_Start3DBody());

    /// <summary>
    /// SetState_Start3DBody sets a pad object, which is the gold plated pad at the start (connection pad). The wirebond body starts at this pad.
    /// </summary>
    /// <param name="aValue"> IPCBDM_Pad </param>
    public void SetState_Start3DBody(Primitive? aValue)
    {
        // Null clears or passes no body; the conditional access avoids a NullReferenceException
        // when no primitive is given.
        Implementation.SetState_Start3DBody(aValue?.Implementation);
    }

    /// <summary>
    /// GetState_End3DBody returns a pad object, which is the gold plated pad at the end (connection pad). The wirebond body ends at this pad.
    /// </summary>
    /// return Result is an IPCBDM_Pad 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public Primitive? GetState_End3DBody()
        => GetManagedWrapper<Primitive>(Implementation.GetState_End3DBody());

    /// <summary>
    /// SetState_End3DBody sets a pad object, which is the gold plated pad at the end (connection pad). The wirebond body ends at this pad.
    /// </summary>
    /// <param name="aValue"> IPCBDM_Pad </param>
    public void SetState_End3DBody(Primitive? aValue)
    {
        // Same null handling as the start body: null is forwarded instead of dereferenced.
        Implementation.SetState_End3DBody(aValue?.Implementation);
    }

    /// <summary>
    /// GetState_WireBodyZ returns the the aggregate distance from the bottom of the component body to the pad. (CompBodyZ and StartZ and EndZ have the same values)
    /// </summary>
    /// return Result is an Integer 
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int GetState_WireBodyZ()
        => Implementation.GetState_WireBodyZ();

    /// <summary>
    /// SetState_WireBodyZ sets the the aggregate distance from the bottom of the component body to the pad. (CompBodyZ and StartZ and EndZ have the same values)
    /// </summary>
    /// <param name="aValue"> Integer </param>
    public void SetState_WireBodyZ(int aValue)
    {
        // Per the summary the start, end and body Z share this one value, so setting it moves all
        // of them together.
        Implementation.SetState_WireBodyZ(aValue);
    }

    /// <summary>
    /// GetState_OverrideColor returns the boolean value of the option "Override Color" used when showing 3D model.
    /// </summary>
    /// return Result is a Boolean 
    /// <returns> 
    /// Returns Result
    /// </returns> 
    public bool GetState_OverrideColor()
        => Implementation.GetState_OverrideColor();

    /// <summary>
    /// Sets the boolean value of the option "Override Color Wirebond" used when showing 3D model.
    /// </summary>
    /// <param name="aValue"> Boolean </param>
    public void SetState_OverrideColor(bool aValue)
    {
        // Turning this off makes CompBodyColor3D ignored, and the meshes then use the board
        // colouring.
        Implementation.SetState_OverrideColor(aValue);
    }

    /// <summary>
    /// GetState_CompBodyColor3D returns the 3D color of the wirebond. This value is ignored if the OverrideColor is false.
    /// </summary>
    /// return Result is a TColor 
    /// <returns> 
    /// Returns Result
    /// </returns> 
    public uint GetState_CompBodyColor3D()
        => Implementation.GetState_CompBodyColor3D();

    /// <summary>
    /// SetState_CompBodyColor3D sets the 3D color of the wirebond. This value is ignored if the OverrideColor is false.
    /// </summary>
    /// <param name="aValue"> TColor </param>
    public void SetState_CompBodyColor3D(uint aValue)
    {
        // Stored even while OverrideColor is false, so it takes effect as soon as the override is
        // switched on.
        Implementation.SetState_CompBodyColor3D(aValue);
    }

    /// <summary>
    /// GetStartPointShapeMesh returns the 3D mesh of the gold plated pad at the start (connection pad). The mesh returned depends on the state of Wirebond.OverrideColor
    /// and Wirebond.CompBodyColor3D, so if Wirebond.OverrideColor is false, then the color of the mesh is as shown in the Board3D
    /// using the Board coloring mode where wirebond is colored with the same color as it has in the 2D view.
    /// </summary>
    /// return Result is a TCoordMesh 
    /// <returns> 
    /// Returns Result
    /// </returns> 
    public nint GetStartPointShapeMesh()
        => Implementation.GetStartPointShapeMesh();

    /// <summary>
    /// GetEndPointShapeMesh returns the 3D mesh of the gold plated pad at the end (connection pad). The mesh returned depends on the state of Wirebond.OverrideColor
    /// and Wirebond.CompBodyColor3D, so if Wirebond.OverrideColor is false, then the color of the mesh is as shown in the Board3D
    /// using the Board coloring mode where wirebond is colored with the same color as it has in the 2D view.
    /// </summary>
    /// return Result is a TCoordMesh 
    /// <returns> 
    /// Returns Result
    /// </returns> 
    public nint GetEndPointShapeMesh()
        => Implementation.GetEndPointShapeMesh();

    /// <summary>
    /// Exposes the wirebond properties via a WirebondTemplate object.
    /// All wirebonds can use the same WirebondTemplate object. This is so that you can change the properties
    /// of all wirebonds using the same WirebondTemplate by applying a different WirebondTemplate onto them
    /// </summary>
    /// <returns> Returns WirebondTemplate object that represents the wirebond properties </returns> 
    public WirebondTemplate WirebondTemplate
        => GetState_WirebondTemplate();

    /// <summary>
    /// returns the primitive count assuming the coordinates in 3D.
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int Count
        => GetState_Count();

    /// <summary>
    /// Returns the length of the 3D wirebond. Unlike Wirebond.Length, which is a 2D length in XY plane,
    /// Length3D is the actual length of the wirebond including height differences. This corresponds to the 3D Length of a wirebond
    /// which can be seen in the 3D Wirebond Template Dialog.
    /// </summary>
    /// <returns> 
    /// Returns Result
    /// </returns> 
    public int Length3D
    {
        // Each read goes to the implementation; no value is cached in the wrapper.
        get
        {
            return GetState_Length3D();
        }
        // Setting this does not rebuild the 3D model; call Build before reading meshes.
        set
        {
            SetState_Length3D(value);
        }
    }

    /// <summary>
    /// returns the Generic Component Body associated with the Wirebond, or nil if it is not set.
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public ComponentBody WireBody
        => GetState_WireBody();

    /// <summary>
    /// Returns/Sets the height of the wirebond at the start or the gold plated pad. The wirebond body starts at this height from the pad surface.
    /// </summary>
    public int StartHeight
    {
        // Reads the live value from the implementation on every access.
        get
        {
            return GetState_StartHeight();
        }
        // Not validated here; the value reaches the implementation as given.
        set
        {
            SetState_StartHeight(value);
        }
    }

    /// <summary>
    /// Returns/Sets the height of the wirebond at the end or the gold plated pad. The wirebond body ends at this height from the pad surface.
    /// </summary>
    public int EndHeight
    {
        get
        {
            return GetState_EndHeight();
        }
        set
        {
            SetState_EndHeight(value);
        }
    }

    /// <summary>
    /// Gets/Sets a pad object, which is the gold plated pad at the start (connection pad). The wirebond body starts at this pad.
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public Primitive? Start3DBody
    {
        // Returns null when the implementation reports no start body.
        get
        {
            return GetState_Start3DBody();
        }
        // Assigning null is allowed and forwarded as null.
        set
        {
            SetState_Start3DBody(value);
        }
    }

    /// <summary>
    /// Gets/Sets a pad object, which is the gold plated pad at the end (connection pad). The wirebond body ends at this pad.
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public Primitive? End3DBody
    {
        get
        {
            return GetState_End3DBody();
        }
        set
        {
            SetState_End3DBody(value);
        }
    }

    /// <summary>
    /// Gets/Sets the the aggregate distance from the bottom of the component body to the pad. (CompBodyZ and StartZ and EndZ have the same values)
    /// </summary>
    /// <returns> 
    /// returns Result
    /// </returns> 
    public int WireBodyZ
    {
        get
        {
            return GetState_WireBodyZ();
        }
        set
        {
            SetState_WireBodyZ(value);
        }
    }

    /// <summary>
    /// Gets/Sets the boolean value of the option "Override Color Wirebond" used when showing 3D model.
    /// </summary>
    public bool OverrideColor
    {
        get
        {
            return GetState_OverrideColor();
        }
        set
        {
            SetState_OverrideColor(value);
        }
    }

    /// <summary>
    /// Gets/Sets the 3D color of the wirebond. This value is ignored if the OverrideColor is false.
    /// </summary>
    public uint CompBodyColor3D
    {
        get
        {
            return GetState_CompBodyColor3D();
        }
        set
        {
            SetState_CompBodyColor3D(value);
        }
    }
}
