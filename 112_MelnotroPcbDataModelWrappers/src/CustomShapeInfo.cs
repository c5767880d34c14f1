/*
 * Wraps a custom shape info implementation that holds a shape kind and three sets of shape
 * parameters: base, rectangle and donut. The constructor creates and initializes the
 * implementation. ShapeKind is read and written through private GetState_ and SetState_ methods,
 * while the three parameter sets are read-only and come back as managed wrappers.
 * InitializeCustomShapeParameters and the parameter-list export and import forward to the
 * implementation unchanged.
 */
using RT_PCB;
using RT_ParameterList;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// C# wrapper class for the C# interface ICustomShapeInfo
/// </summary>
public class CustomShapeInfo : PCBDataModelWrapper
{
    /// <summary>
    ///  Create the associated implementation and call InitAfterCreation.
    /// </summary>
    public CustomShapeInfo() : base(false, false)
    {
        InvokeCreateImplementation();
        // Creation must precede InitAfterCreation, because Implementation casts the field that
        // creation fills.
        Implementation.InitAfterCreation();
    }

    /// <summary>
    ///  @internal
    /// </summary>
    protected CustomShapeInfo(bool dummy1, bool dummy2) : base(false, false) { }

    /// <summary>
    ///  Create a default instance (without creating / initializing the associated implementation).
    /// </summary>
    internal static CustomShapeInfo CreateDefault()
    {
        // Uses the do-nothing constructor, so no implementation is created or initialized here.
        return new CustomShapeInfo(false, false);
    }


    #region PCBDataModel interface ICustomShapeInfo Implementation

    private TShapeSubKind GetState_ShapeKind()
    {
        return Implementation.GetState_ShapeKind();
    }


    private void SetState_ShapeKind(TShapeSubKind aValue)
    {
        Implementation.SetState_ShapeKind(aValue);
    }


    private CustomShapeBaseParameters GetState_CustomShapeBaseParameters()
    {
        // Each of the three parameter getters passes the implementation's object through
        // GetManagedWrapper, so callers get CustomShapeBaseParameters, CustomShapeRectParameters
        // or CustomShapeDonutParameters wrappers rather than raw interfaces.
        return GetManagedWrapper<CustomShapeBaseParameters>(Implementation.GetState_CustomShapeBaseParameters());
    }


    private CustomShapeRectParameters GetState_CustomShapeRectParameters()
    {
        return GetManagedWrapper<CustomShapeRectParameters>(Implementation.GetState_CustomShapeRectParameters());
    }


    private CustomShapeDonutParameters GetState_CustomShapeDonutParameters()
    {
        return GetManagedWrapper<CustomShapeDonutParameters>(Implementation.GetState_CustomShapeDonutParameters());
    }
    #endregion

    #region Overridden functions
    /// <summary>
    /// Create the interface implementation (Invoked by the interface wrapper's constructor)
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
    {
        implementation = NativeImplementationFactory.Instance.CreateCustomShapeInfoImplementation(System.IntPtr.Zero);
        // The object is stored in the shared field before SetManagedWrapper links it back to this
        // wrapper, and is then returned.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    #endregion

    /// <summary>
    /// InitializeCustomShapeParameters
    /// </summary>
    public void InitializeCustomShapeParameters()
    {
        // Forwards with no arguments; the wrapper neither reads nor changes ShapeKind first.
        Implementation.InitializeCustomShapeParameters();
    }

    /// <summary>
    /// ExportToParameters
    /// </summary>
    public void ExportToParameters(IParameterList aParameters, string aPrefix = "")
    {
        // The list and the prefix go to the implementation unchanged; the wrapper adds nothing to
        // the list itself.
        Implementation.ExportToParameters(aParameters, aPrefix);
    }

    /// <summary>
    /// ImportFromParameters
    /// </summary>
    public void ImportFromParameters(IParameterList aParameters, string aPrefix = "")
    {
        // Mirrors ExportToParameters: same list type and prefix argument, forwarded as given.
        Implementation.ImportFromParameters(aParameters, aPrefix);
    }

    #region Exported properties



    /// <summary>
    /// ShapeKind
    /// </summary>
    public TShapeSubKind ShapeKind
    {
        get
        {
            return GetState_ShapeKind();
        }
        set
        {
            SetState_ShapeKind(value);
        }
    }


    /// <summary>
    /// CustomShapeBaseParameters
    /// </summary>
    public CustomShapeBaseParameters CustomShapeBaseParameters
    {
        // Getter only: the parameter objects can be changed through their own members, but not
        // replaced through this property.
        get
        {
            return GetState_CustomShapeBaseParameters();
        }
    }


    /// <summary>
    /// CustomShapeRectParameters
    /// </summary>
    public CustomShapeRectParameters CustomShapeRectParameters
    {
        get
        {
            return GetState_CustomShapeRectParameters();
        }
    }


    /// <summary>
    /// CustomShapeDonutParameters
    /// </summary>
    public CustomShapeDonutParameters CustomShapeDonutParameters
    {
        get
        {
            return GetState_CustomShapeDonutParameters();
        }
    }
    #endregion

    internal new CustomShapeInfo_intf.ICustomShapeInfoImplementation Implementation
    {
        get
        {
            // Hides the base Implementation; the cast fails with InvalidCastException if the field
            // holds another type.
            return (CustomShapeInfo_intf.ICustomShapeInfoImplementation)implementation;
        }
    }
}
