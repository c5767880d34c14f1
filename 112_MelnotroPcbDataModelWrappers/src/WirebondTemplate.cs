using System;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Represents the 3D definition of a Wirebond
/// </summary>
public class WirebondTemplate : PCBDataModelWrapper
{
    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    /// <param name="aName"> Name for instance </param>
    /// <param name="aStartStyle"> Style at the beginning </param>
    /// <param name="aEndStyle"> Style at the end </param>
    /// <param name="aWireLoop"> WireLoop Descriptor </param>
    public WirebondTemplate(string aName, RT_PCB.TWirebondConnectStyle aStartStyle,
                           RT_PCB.TWirebondConnectStyle aEndStyle, WireLoop aWireLoop)
        : base(false, false)
    {
        // A null WireLoop is forwarded as null rather than replaced by a default loop.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IWirebondTemplateImplementation(aName, aStartStyle, aEndStyle, aWireLoop?.Implementation);
    }

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public WirebondTemplate()
        : base(false, false)
    {
        // Runs the generic initialisation with no name, styles or loop supplied.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Leaves the wrapper without an implementation; only used through CreateDefault.
    /// </summary>
    protected WirebondTemplate(bool dummy1, bool dummy2)
        : base(false, false) { }

    internal static WirebondTemplate CreateDefault()
        => new WirebondTemplate(false, false);

    private PCBDataModel.Interfaces.Wirebond.IPCBDM_WirebondTemplate GetState_DMWirebondTemplate()
        => Implementation.GetState_DMWirebondTemplate();

    /// <summary>
    /// Back-reference is set before returning so the native object maps to this wrapper.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateWirebondTemplateImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Throws InvalidCastException if the stored implementation is not a template implementation.
    /// </summary>
    internal new WirebondTemplate_intf.IWirebondTemplateImplementation Implementation => (WirebondTemplate_intf.IWirebondTemplateImplementation)implementation;


    /// <summary>
    /// GetState_Id returns the unique reference ID for the Wirebond template.
    /// </summary> 
    public string GetState_Id()
        => Implementation.GetState_Id();

    /// <summary>
    /// SetState_Id sets the unique reference ID for the Wirebond template.
    /// </summary>
    /// <param name="aValue"> string </param>
    public void SetState_Id(string aValue)
    {
        // The wrapper does not check that the ID is unique; that is left to the implementation.
        Implementation.SetState_Id(aValue);
    }

    /// <summary>
    /// GetState_Name returns the Wirebond template name.
    /// </summary> 
    /// return Result is a WideString
    public string GetState_Name()
        => Implementation.GetState_Name();

    /// <summary>
    /// GetState_WireLoop returns the WireLoop, which is the descriptor of the wirebond shape (from which the wirebond shape is computed).
    /// </summary>
    /// <returns> Returns WireLoop </returns> 
    public WireLoop GetState_WireLoop()
        => GetManagedWrapper<WireLoop>
           (Implementation.GetState_WireLoop());

    /// <summary>
    /// GetState_StartStyle returns the connection style for the start of the wirebond, as defined by the JEDEC standards.
    /// </summary>
    /// return Result is a TWirebondConnectStyle 
    public RT_PCB.TWirebondConnectStyle GetState_StartStyle()
        => Implementation.GetState_StartStyle();

    /// <summary>
    /// GetState_EndStyle returns the connection style for the end of the wirebond, as defined by the JEDEC standards.
    /// </summary>
    /// return Result is a TWirebondConnectStyle 
    public RT_PCB.TWirebondConnectStyle GetState_EndStyle()
        => Implementation.GetState_EndStyle();

    /// <summary>
    /// Gets/Sets the unique reference ID for the Wirebond template.
    /// </summary> 
    public string Id
    {
        get
        {
            return GetState_Id();
        }
        set
        {
            SetState_Id(value);
        }
    }

    /// <summary>
    /// GetState_Name returns the Wirebond template name.
    /// </summary> 
    public string Name
        => GetState_Name();

    /// <summary>
    /// GetState_WireLoop returns the WireLoop, which is the descriptor of the wirebond shape (from which the wirebond shape is computed).
    /// </summary>
    /// <returns> Returns WireLoop </returns> 
    public WireLoop WireLoop
        => GetState_WireLoop();

    /// <summary>
    /// GetState_StartStyle returns the connection style for the start of the wirebond, as defined by the JEDEC standards.
    /// </summary>
    /// return Result is a TWirebondConnectStyle 
    public RT_PCB.TWirebondConnectStyle StartStyle
        => GetState_StartStyle();

    /// <summary>
    /// GetState_EndStyle returns the connection style for the end of the wirebond, as defined by the JEDEC standards.
    /// </summary>
    /// return Result is a TWirebondConnectStyle 
    public RT_PCB.TWirebondConnectStyle EndStyle
        => GetState_EndStyle();

    /// <summary>
    /// Exposes the underlying data model object directly, so changes made through it bypass this
    /// wrapper.
    /// </summary>
    public PCBDataModel.Interfaces.Wirebond.IPCBDM_WirebondTemplate DMWirebondTemplate
        => GetState_DMWirebondTemplate();
}
