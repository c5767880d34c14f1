/*
 * Extends the smart-union object with a column collection and resize calls, backed by a
 * custom-table implementation. It supplies its own CreateImplementation and a narrower
 * Implementation cast. The inherited SmartUnionObject members still cast the same stored field to
 * ISmartUnionObjectImplementation, so the object returned by the factory must satisfy both
 * interfaces.
 */
using System;


using RT_ParameterList;
using SmartUnionCustomTableObject_intf;
using PCBDataModel.Interfaces.Logging;
using PCBDataModel.Wrappers;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.AdvPlacer;
using PCBDataModel.Interfaces.ControlDocuments;
using PCBDataModel.Interfaces.Fill;
using PCBDataModel.Interfaces.MentorXpediTypes;
using PCBDataModel.Interfaces.Move;
using PCBDataModel.Interfaces.Pad;
using PCBDataModel.Interfaces.Parameter;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.Region;
using PCBDataModel.Interfaces.Report;
using PCBDataModel.Interfaces.SmartUnion;
using PCBDataModel.Interfaces.Text;
using PCBDataModel.Interfaces.ViaObject;

namespace Melnotro.Pcb.DataModel.Wrappers
{
public class SmartUnionCustomTableObject : SmartUnionObject
{
    /// <summary>
    /// base(false, false) selects the protected SmartUnionObject constructor, which calls neither
    /// InvokeCreateImplementation nor InitAfterCreation. The calls below are therefore the only
    /// ones made during construction.
    /// </summary>
    public SmartUnionCustomTableObject()
        : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    public SmartUnionCustomTableObject(IPCBDM_Primitive aDMPrimitive)
        : base(false, false)
    {
        InvokeCreateImplementation();
        // aDMPrimitive goes to InitAfterCreation unchanged.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    protected SmartUnionCustomTableObject(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    internal static SmartUnionCustomTableObject CreateDefault()
    {
        return new SmartUnionCustomTableObject(false, false);
    }

    private SmartUnionCustomTableColumns GetProperty_Columns()
    {
        // Maps the implementation's column collection to a SmartUnionCustomTableColumns wrapper on
        // each read.
        return GetManagedWrapper<SmartUnionCustomTableColumns>(Implementation.GetProperty_Columns());
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation =
            NativeImplementationFactory.Instance.CreateSmartUnionCustomTableObjectImplementation(
                IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// OnResizeStart, Resize and OnResizeFinish only forward, and this class enforces no start,
    /// resize, finish order.
    /// </summary>
    public void OnResizeFinish()
    {
        Implementation.OnResizeFinish();
    }

    public void OnResizeStart()
    {
        Implementation.OnResizeStart();
    }

    public void Resize(double aScale, RT_PCB.TCoordPointWrapper aBasePnt)
    {
        // aScale and aBasePnt are forwarded as given.
        Implementation.Resize(aScale, aBasePnt);
    }

    public SmartUnionCustomTableColumns Columns => GetProperty_Columns();
    internal new ISmartUnionCustomTableObjectImplementation Implementation => (ISmartUnionCustomTableObjectImplementation)base.implementation;
}
}
