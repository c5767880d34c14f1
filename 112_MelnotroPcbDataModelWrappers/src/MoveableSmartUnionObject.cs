/*
 * Wraps a native moveable smart-union implementation in a managed SmartUnionObject subclass. Each
 * public constructor calls InvokeCreateImplementation and then initialises the result through
 * Implementation, either empty or from an IPCBDM_Primitive.
 */
using System;
using PCBDataModel.Interfaces.Primitive;

namespace Melnotro.Pcb.DataModel.Wrappers
{
public class MoveableSmartUnionObject : SmartUnionObject
{
    public MoveableSmartUnionObject() : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    public MoveableSmartUnionObject(IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// This constructor skips creation and initialisation entirely, so the object that
    /// CreateDefault returns gets no implementation from this class.
    /// </summary>
    protected MoveableSmartUnionObject(bool dummy1, bool dummy2) : base(false, false)
    { }

    internal static MoveableSmartUnionObject CreateDefault()
    {
        return new MoveableSmartUnionObject(false, false);
    }



    /// <summary>
    /// Stores the factory's new implementation in the inherited field before registering this
    /// wrapper on it, because the Implementation property below reads that same field.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateMoveableSmartUnionObjectImplementation(IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    internal SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation Implementation
    {
        get { return (SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation)implementation; }
    }
} // class MoveableSmartUnionObject

}
