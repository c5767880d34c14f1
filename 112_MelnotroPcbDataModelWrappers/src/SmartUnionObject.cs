/*
 * Exposes a smart-union primitive, derived from RectangularPrimitive, whose state and behaviour
 * live in an implementation that every member calls. Its members add tracks, arcs and text and
 * return them as wrappers. Others read and set size, handles, rotation, alignment and placeholder,
 * register with a board or group warehouse, and manage selection and the contained primitives.
 * Primitive arguments go down as their Implementation objects, and returned implementations come
 * back through GetManagedWrapper. Several values, such as RotationCenter and RotationHandle, are
 * available both as a point and through ref-int overloads that fill the caller's variables.
 */
using System;


using RT_ParameterList;
using SmartUnionObject_intf;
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
public class SmartUnionObject : RectangularPrimitive
{
    public SmartUnionObject()
        : base(false, false)
    {
        // InvokeCreateImplementation must precede InitAfterCreation, which is reached through the
        // Implementation cast of the stored field.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    public SmartUnionObject(IPCBDM_Primitive aDMPrimitive)
        : base(false, false)
    {
        InvokeCreateImplementation();
        // aDMPrimitive is handed to InitAfterCreation unchanged.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// The flags are unused and base always gets false, false. No implementation is created here,
    /// and derived classes such as SmartUnionCustomTableObject rely on this.
    /// </summary>
    protected SmartUnionObject(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    internal static SmartUnionObject CreateDefault()
    {
        return new SmartUnionObject(false, false);
    }

    /// <summary>
    /// The private accessors here back the public properties at the end of the class, each with one
    /// forward to the implementation.
    /// </summary>
    private RT_PCB.TSmartUnionObjectType GetProperty_UnionType()
    {
        return Implementation.GetProperty_UnionType();
    }

    private void SetProperty_UnionType(RT_PCB.TSmartUnionObjectType aValue)
    {
        Implementation.SetProperty_UnionType(aValue);
    }

    /// <summary>
    /// Size is read and written as a coordinate point passed through unchanged.
    /// </summary>
    private RT_PCB.TCoordPointWrapper GetProperty_Size()
    {
        return Implementation.GetProperty_Size();
    }


    private void SetProperty_Size(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_Size(aValue);
    }

    private Container GetProperty_Primitives()
    {
        return GetManagedWrapper<Container>(Implementation.GetProperty_Primitives());
    }

    private bool GetProperty_ShowUnionShape()
    {
        return Implementation.GetProperty_ShowUnionShape();
    }

    private void SetProperty_ShowUnionShape(bool aValue)
    {
        Implementation.SetProperty_ShowUnionShape(aValue);
    }

    /// <summary>
    /// Only a getter exists here; the Alignment property writes through the public
    /// SetState_Alignment instead.
    /// </summary>
    private RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment()
    {
        return Implementation.GetProperty_Alignment();
    }

    private bool GetProperty_ExpansionEnabled()
    {
        return Implementation.GetProperty_ExpansionEnabled();
    }

    private void SetProperty_ExpansionEnabled(bool aValue)
    {
        Implementation.SetProperty_ExpansionEnabled(aValue);
    }

    private bool GetProperty_RotationHandleEnabled()
    {
        return Implementation.GetProperty_RotationHandleEnabled();
    }

    private void SetProperty_RotationHandleEnabled(bool aValue)
    {
        Implementation.SetProperty_RotationHandleEnabled(aValue);
    }

    private bool GetProperty_UseMiddleHandles()
    {
        return Implementation.GetProperty_UseMiddleHandles();
    }

    private void SetProperty_UseMiddleHandles(bool aValue)
    {
        Implementation.SetProperty_UseMiddleHandles(aValue);
    }

    private int GetProperty_RotationHandleOffset()
    {
        return Implementation.GetProperty_RotationHandleOffset();
    }

    private void SetProperty_RotationHandleOffset(int aValue)
    {
        Implementation.SetProperty_RotationHandleOffset(aValue);
    }

    private bool GetProperty_AutoDeregisterable()
    {
        return Implementation.GetProperty_AutoDeregisterable();
    }

    private void SetProperty_AutoDeregisterable(bool aValue)
    {
        Implementation.SetProperty_AutoDeregisterable(aValue);
    }

    private RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation()
    {
        return Implementation.GetProperty_PlaceHolderLocation();
    }

    private void SetProperty_PlaceHolderLocation(RT_PCB.TCoordPointWrapper aValue)
    {
        Implementation.SetProperty_PlaceHolderLocation(aValue);
    }

    private bool GetProperty_Mirror()
    {
        return Implementation.GetProperty_Mirror();
    }

    private void SetProperty_Mirror(bool aValue)
    {
        Implementation.SetProperty_Mirror(aValue);
    }

    /// <summary>
    /// Point form used by the RotationCenter property; the ref-int overload further down fills two
    /// ints instead.
    /// </summary>
    private RT_PCB.TCoordPointWrapper GetState_RotationCenter()
    {
        return Implementation.GetState_RotationCenter();
    }

    private bool GetState_SharedPrimitives()
    {
        return Implementation.GetState_SharedPrimitives();
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // The factory gets IntPtr.Zero as its handle, and the result fills the field that
        // Implementation casts.
        implementation =
            NativeImplementationFactory.Instance.CreateSmartUnionObjectImplementation(IntPtr.Zero);
        // Registers this wrapper with the new implementation before returning it.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public void DoDraw(Primitive board)
    {
        // A null board is forwarded as null.
        Implementation.DoDraw(board?.Implementation);
    }

    public void Invalidate()
    {
        Implementation.Invalidate();
    }

    public void Refresh()
    {
        Implementation.Refresh();
    }

    public Track AddLine(int x1, int y1, int x2, int y2, int lineWidth, bool relative = false)
    {
        // Coordinates and width are ints passed straight through. relative defaults to false, and
        // the returned track implementation becomes a Track wrapper.
        return GetManagedWrapper<Track>(Implementation.AddLine(x1, y1, x2, y2, lineWidth, relative));
    }

    public Arc AddArc(int cx, int cy, int radius, int lineWidth, double angle1, double angle2)
    {
        // The angles are doubles and the other values ints, all forwarded unchanged; the result
        // becomes an Arc wrapper.
        return GetManagedWrapper<Arc>(Implementation.AddArc(cx, cy, radius, lineWidth, angle1, angle2));
    }

    public Text AddText(RT_PCB.TCoordRectWrapper aRect, string aValue, Text aTemplate, RT_PCB.TTextAlignment aAlignment = RT_PCB.TTextAlignment.eJustify_BottomLeft)
    {
        // The template goes down as its implementation, or null when aTemplate is null, and the
        // alignment defaults to eJustify_BottomLeft.
        return GetManagedWrapper<Text>(Implementation.AddText(aRect, aValue, aTemplate?.Implementation, aAlignment));
    }

    public virtual Text AddText(int x1, int y1, string aString, Text textSettings, int textWidth, int textHeight,
        ref RT_PCB.TCoordPointWrapper textSize, bool doNotDraw = false)
    {
        // textSize is passed by ref, so any value the implementation writes into it is seen by the
        // caller after return. doNotDraw defaults to false, and being virtual this forward can be
        // replaced by derived classes.
        return GetManagedWrapper<Text>(Implementation.AddText(x1, y1, aString, textSettings?.Implementation, textWidth,
            textHeight, ref textSize, doNotDraw));
    }

    public virtual Text AddText(int x1, int y1, string aString, Text textSettings, ref RT_PCB.TCoordPointWrapper textSize,
        bool doNotDraw = false, bool isBold = false)
    {
        // Has the same ref contract for textSize as the overload above, without explicit width and
        // height, and adds isBold. Both flags default to false.
        return GetManagedWrapper<Text>(Implementation.AddText(x1, y1, aString, textSettings?.Implementation, ref textSize, 
            doNotDraw, isBold));
    }

    public RT_PCB.TCoordRectWrapper CalculateTextRect(Text aText)
    {
        // Returns the rectangle computed by the implementation; no wrapper is created, and a null
        // aText is passed as null.
        return Implementation.CalculateTextRect(aText?.Implementation);
    }

    public RT_PCB.TCoordRectWrapper CalculateTextRect(RT_PCB.TCoordPointWrapper aLocation, string aText, Text aTemplate)
    {
        return Implementation.CalculateTextRect(aLocation, aText, aTemplate?.Implementation);
    }

    public Text CreateText(RT_PCB.TCoordPointWrapper aLocation, string aValue, Text aTemplate)
    {
        // Returns the created text as a Text wrapper. A null template is forwarded as null.
        return GetManagedWrapper<Text>(Implementation.CreateText(aLocation, aValue, aTemplate?.Implementation));
    }

    public void FreePrimitives()
    {
        Implementation.FreePrimitives();
    }

    public void RegisterWithGroupWarehouse(Primitive primitive)
    {
        // Registration with the group warehouse and its cancellation are independent forwards;
        // nothing here records which primitives are registered.
        Implementation.RegisterWithGroupWarehouse(primitive?.Implementation);
    }

    public void CancelGroupWarehouseRegistration(Primitive p)
    {
        Implementation.CancelGroupWarehouseRegistration(p?.Implementation);
    }

    public void RegisterOnBoard(Primitive board)
    {
        // Nothing in this class tracks whether the union is on a board, so pairing RegisterOnBoard
        // with UnRegisterFromBoard is up to the caller.
        Implementation.RegisterOnBoard(board?.Implementation);
    }

    public void UnRegisterFromBoard(Primitive board)
    {
        Implementation.UnRegisterFromBoard(board?.Implementation);
    }

    public RT_PCB.TCoordPointWrapper GetState_BasePoint()
    {
        return Implementation.GetState_BasePoint();
    }

    public Primitive GetState_Placeholder()
    {
        // Returned as the general Primitive wrapper type, whatever kind of primitive the
        // placeholder is.
        return GetManagedWrapper<Primitive>(Implementation.GetState_Placeholder());
    }

    public void NotifyPrimitiveMove(int ax, int ay, Primitive primitive)
    {
        // ax and ay and the moved primitive's implementation are forwarded as given.
        Implementation.NotifyPrimitiveMove(ax, ay, primitive?.Implementation);
    }

    public void SetState_PrimitivesLocked(bool locked)
    {
        Implementation.SetState_PrimitivesLocked(locked);
    }

    public bool GetState_PrimitivesLocked()
    {
        return Implementation.GetState_PrimitivesLocked();
    }

    public RT_PCB.TCoordPointWrapper GetState_RotationHandle()
    {
        return Implementation.GetState_RotationHandle();
    }

    public void GetState_RotationHandle(ref int pntX, ref int pntY)
    {
        // In this and the next overload the caller's ref variables receive whatever the
        // implementation writes. This form gives one point, the next gives two.
        Implementation.GetState_RotationHandle(ref pntX, ref pntY);
    }

    public void GetState_RotationHandle(ref int pntX, ref int pntY, ref int pnt1X, ref int pnt1Y)
    {
        Implementation.GetState_RotationHandle(ref pntX, ref pntY, ref pnt1X, ref pnt1Y);
    }

    public void GetState_RotationCenter(ref int pntX, ref int pntY)
    {
        Implementation.GetState_RotationCenter(ref pntX, ref pntY);
    }

    public void FromString(string str)
    {
        // The string is handed to the implementation as is; no parsing happens in the wrapper.
        Implementation.FromString(str);
    }

    public void UpdateDynamicDrawPrimitives()
    {
        Implementation.UpdateDynamicDrawPrimitives();
    }

    public void MoveByPlaceHolder()
    {
        Implementation.MoveByPlaceHolder();
    }

    public void UpdateBoundingRect()
    {
        Implementation.UpdateBoundingRect();
    }

    public bool GetState_Valid()
    {
        // Backs IsValid and is asked of the implementation on every call.
        return Implementation.GetState_Valid();
    }

    public void SetState_Alignment(RT_PCB.TSmartUnionAlignmentType aValue)
    {
        Implementation.SetState_Alignment(aValue);
    }

    public int GetState_MaxHeight()
    {
        return Implementation.GetState_MaxHeight();
    }

    public bool IsAccessible(RT_PCB.TEditingAction aAction)
    {
        return Implementation.IsAccessible(aAction);
    }

    public bool IsClearAllowedFor(Primitive aPrimitive)
    {
        return Implementation.IsClearAllowedFor(aPrimitive?.Implementation);
    }

    public bool IsRigid()
    {
        return Implementation.IsRigid();
    }

    public bool Owns(Primitive aPrimitive)
    {
        return Implementation.Owns(aPrimitive?.Implementation);
    }

    public void RebuildAfterLoad()
    {
        Implementation.RebuildAfterLoad();
    }

    public void EnumObjects(bool aAddSmartUnions, PrimitiveEnumCallBack aCallback)
    {
        // aCallback is wrapped by PrimitiveEnumCallBackWrapper.Create before being handed down, so
        // the implementation receives the wrapper, not aCallback itself. aAddSmartUnions is
        // forwarded unchanged.
        Implementation.EnumObjects(aAddSmartUnions, PrimitiveEnumCallBackWrapper.Create(aCallback));
    }

    public void DeleteObjectsFromUnion()
    {
        Implementation.DeleteObjectsFromUnion();
    }

    public void CollectObjectsToUnionFromBoard()
    {
        Implementation.CollectObjectsToUnionFromBoard();
    }

    public bool AllowSelectPrimsInUnion()
    {
        return Implementation.AllowSelectPrimsInUnion();
    }

    public void ExplodeToPrimtives(bool aResetUnion = true)
    {
        // aResetUnion defaults to true and is passed through as given.
        Implementation.ExplodeToPrimtives(aResetUnion);
    }

    public void PlaceInSelection(SelectedObjects selectionGroup)
    {
        // Two overloads accept either a SelectedObjects or a Group, and each forwards that
        // argument's implementation.
        Implementation.PlaceInSelection(selectionGroup?.Implementation);
    }

    public void PlaceInSelection(Group selectionGroup)
    {
        Implementation.PlaceInSelection(selectionGroup?.Implementation);
    }

    public void RemoveFromSelection(Group selectionGroup = null)
    {
        // With no argument, selectionGroup is null and null is forwarded.
        Implementation.RemoveFromSelection(selectionGroup?.Implementation);
    }

    public bool IsPrimitiveValidForUnion(Primitive aPrimitive)
    {
        return Implementation.IsPrimitiveValidForUnion(aPrimitive?.Implementation);
    }

    public bool EditingHandlesEnabled()
    {
        return Implementation.EditingHandlesEnabled();
    }

    public RT_PCB.TSmartUnionObjectType UnionType
    {
        get => GetProperty_UnionType();
        set => SetProperty_UnionType(value);
    }

    public RT_PCB.TCoordPointWrapper Size
    {
        get => GetProperty_Size();
        set => SetProperty_Size(value);
    }


    /// <summary>
    /// BasePoint, Placeholder, IsValid, MaxHeight, SharedPrimitives, RotationCenter and
    /// RotationHandle are read-only views over the GetState_ methods.
    /// </summary>
    public RT_PCB.TCoordPointWrapper BasePoint => GetState_BasePoint();


    public Primitive Placeholder => GetState_Placeholder();


    public bool PrimitivesLocked
    {
        get => GetState_PrimitivesLocked();
        set => SetState_PrimitivesLocked(value);
    }

    public bool IsValid => GetState_Valid();


    public RT_PCB.TSmartUnionAlignmentType Alignment
    {
        get => GetProperty_Alignment();
        // Reading and writing go through different accessors: GetProperty_Alignment to read and
        // SetState_Alignment to write.
        set => SetState_Alignment(value);
    }

    public int MaxHeight => GetState_MaxHeight();


    public Container Primitives => GetProperty_Primitives();

    public bool ShowUnionShape
    {
        get => GetProperty_ShowUnionShape();
        set => SetProperty_ShowUnionShape(value);
    }

    public bool SharedPrimitives => GetState_SharedPrimitives();


    public bool ExpansionEnabled
    {
        get => GetProperty_ExpansionEnabled();
        set => SetProperty_ExpansionEnabled(value);
    }

    public RT_PCB.TCoordPointWrapper RotationCenter => GetState_RotationCenter();


    /// <summary>
    /// Uses the point-returning overload, not the ref-int forms.
    /// </summary>
    public RT_PCB.TCoordPointWrapper RotationHandle => GetState_RotationHandle();


    public bool RotationHandleEnabled
    {
        get => GetProperty_RotationHandleEnabled();
        set => SetProperty_RotationHandleEnabled(value);
    }

    public bool UseMiddleHandles
    {
        get => GetProperty_UseMiddleHandles();
        set => SetProperty_UseMiddleHandles(value);
    }

    public int RotationHandleOffset
    {
        get => GetProperty_RotationHandleOffset();
        set => SetProperty_RotationHandleOffset(value);
    }

    public bool AutoDeregisterable
    {
        get => GetProperty_AutoDeregisterable();
        set => SetProperty_AutoDeregisterable(value);
    }

    public RT_PCB.TCoordPointWrapper PlaceHolderLocation
    {
        get => GetProperty_PlaceHolderLocation();
        set => SetProperty_PlaceHolderLocation(value);
    }

    public bool Mirror
    {
        get => GetProperty_Mirror();
        set => SetProperty_Mirror(value);
    }
    /// <summary>
    /// Members declared in this class always go through this cast. A derived class that hides
    /// Implementation again must still store an object that implements
    /// ISmartUnionObjectImplementation, or these members throw InvalidCastException.
    /// </summary>
    internal new ISmartUnionObjectImplementation Implementation => (ISmartUnionObjectImplementation)base.implementation;
}
}
