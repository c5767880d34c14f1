/*
 * Wraps a native accordion object that is created by the factory's fake accordion creator. It is
 * initialized through the accordion init overloads inherited from AccordionObject. Its only member
 * of its own is the read-only Canceled flag, read through the fake accordion interface.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

public class FakeAccordion : AccordionObject 
{
    /// <summary>
    /// Initializes from a board, a primitive and the clicked point, with aInternal defaulting to
    /// true. A null board or primitive is passed as null.
    /// </summary>
    public FakeAccordion(Board aBoard, Primitive p, int clickedX, int clickedY, bool aInternal = true) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IAccordionObjectImplementation(aBoard?.Implementation, p?.Implementation, clickedX, clickedY, aInternal);
    }

    /// <summary>
    /// Uses the plain init with no board or primitive.
    /// </summary>
    public FakeAccordion() : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    public FakeAccordion(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Creates no implementation, so Implementation yields null on such an instance.
    /// </summary>
    protected FakeAccordion(bool dummy1, bool dummy2) : base(false, false) { }

    internal static FakeAccordion CreateDefault()
    {
        return new FakeAccordion(false, false);
    }

    private bool GetProperty_Canceled()
    {
        return Implementation.GetProperty_Canceled();
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateFakeAccordionImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public bool Canceled
    {
        get
        {
            return GetProperty_Canceled();
        }

    }


    /// <summary>
    /// The cast target must also carry the accordion init members that the constructors call, since
    /// they reach them through this property.
    /// </summary>
    internal FakeAccordion_intf.IFakeAccordionImplementation Implementation
    {
        get
        {
            return (FakeAccordion_intf.IFakeAccordionImplementation)implementation;
        }

    }


}
