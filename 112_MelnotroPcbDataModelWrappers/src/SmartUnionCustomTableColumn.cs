/*
 * Represents one column of a custom smart-union table as a thin layer over a column implementation
 * that does all the work. Public properties such as Caption, Width and Visible pair with private
 * GetProperty_ and SetProperty_ methods that forward to the implementation; Name and Index are
 * read-only. The GetDefault_ methods, the Can* queries, the Move and Reset calls and CopyTo are
 * all forwarded too, and Export_ToParameters and Import_FromParameters hand an IParameterList
 * straight down. Owner links a column to a SmartUnionCustomTableColumns collection by passing that
 * collection's implementation, and the getter maps it back with GetManagedWrapper.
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
public class SmartUnionCustomTableColumn : BaseWrapper
{
    /// <summary>
    /// aName goes only to InitAfterCreation, because this class has no setter for Name.
    /// </summary>
    public SmartUnionCustomTableColumn(string aName)
        : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aName);
    }

    /// <summary>
    /// Creates the implementation but, unlike the named constructor, does not call
    /// InitAfterCreation on it.
    /// </summary>
    public SmartUnionCustomTableColumn()
        : base(false, false)
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// The flags are unused and base always gets false, false. No implementation is created here,
    /// which is what CreateDefault relies on.
    /// </summary>
    protected SmartUnionCustomTableColumn(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    internal static SmartUnionCustomTableColumn CreateDefault()
    {
        return new SmartUnionCustomTableColumn(false, false);
    }

    /// <summary>
    /// The private accessors from here on are reached only through the public properties near the
    /// end of the class. Each one is a single forward to the implementation.
    /// </summary>
    private bool GetProperty_Autosize()
    {
        return Implementation.GetProperty_Autosize();
    }

    private void SetProperty_Autosize(bool aValue)
    {
        Implementation.SetProperty_Autosize(aValue);
    }

    private string GetProperty_Caption()
    {
        return Implementation.GetProperty_Caption();
    }

    private void SetProperty_Caption(string aValue)
    {
        Implementation.SetProperty_Caption(aValue);
    }

    private RT_PCB.TTextAlignment GetProperty_CellAlignment()
    {
        return Implementation.GetProperty_CellAlignment();
    }

    private void SetProperty_CellAlignment(RT_PCB.TTextAlignment aValue)
    {
        Implementation.SetProperty_CellAlignment(aValue);
    }

    private RT_PCB.TTextAlignment GetProperty_HeaderAlignment()
    {
        return Implementation.GetProperty_HeaderAlignment();
    }

    private void SetProperty_HeaderAlignment(RT_PCB.TTextAlignment aValue)
    {
        Implementation.SetProperty_HeaderAlignment(aValue);
    }

    private int GetProperty_MinWidth()
    {
        return Implementation.GetProperty_MinWidth();
    }

    private void SetProperty_MinWidth(int aValue)
    {
        Implementation.SetProperty_MinWidth(aValue);
    }

    private string GetProperty_Name()
    {
        return Implementation.GetProperty_Name();
    }

    private bool GetProperty_Visible()
    {
        return Implementation.GetProperty_Visible();
    }

    private void SetProperty_Visible(bool aValue)
    {
        Implementation.SetProperty_Visible(aValue);
    }

    private int GetProperty_Width()
    {
        return Implementation.GetProperty_Width();
    }

    private void SetProperty_Width(int aValue)
    {
        Implementation.SetProperty_Width(aValue);
    }

    private bool GetProperty_DoChecking()
    {
        return Implementation.GetProperty_DoChecking();
    }

    private void SetProperty_DoChecking(bool aValue)
    {
        Implementation.SetProperty_DoChecking(aValue);
    }

    /// <summary>
    /// Backs the read-only Index property; this class offers no way to set a position directly.
    /// </summary>
    private int GetIndex()
    {
        return Implementation.GetIndex();
    }

    private SmartUnionCustomTableColumns GetProperty_Owner()
    {
        // Maps the collection implementation returned by the column back to its
        // SmartUnionCustomTableColumns wrapper.
        return GetManagedWrapper<SmartUnionCustomTableColumns>(Implementation.GetProperty_Owner());
    }

    private void SetProperty_Owner(SmartUnionCustomTableColumns aValue)
    {
        // A null owner is forwarded as null. Otherwise the collection's implementation, not its
        // wrapper, is handed to the column's implementation.
        Implementation.SetProperty_Owner(aValue?.Implementation);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // The factory gets IntPtr.Zero as its handle, and the result is stored in the inherited
        // field that Implementation casts.
        implementation =
            NativeImplementationFactory.Instance.CreateSmartUnionCustomTableColumnImplementation(
                IntPtr.Zero);
        // Registers this wrapper with the new implementation before returning it.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public void Export_ToParameters(IParameterList aParameters)
    {
        // Export and import both pass the same IParameterList through with no conversion on the
        // managed side.
        Implementation.Export_ToParameters(aParameters);
    }

    public void Import_FromParameters(IParameterList aParameters)
    {
        Implementation.Import_FromParameters(aParameters);
    }

    /// <summary>
    /// Seven settings have a GetDefault_ method. DoChecking, Owner, Name and Index have none.
    /// </summary>
    public bool GetDefault_Autosize()
    {
        return Implementation.GetDefault_Autosize();
    }

    public string GetDefault_Caption()
    {
        return Implementation.GetDefault_Caption();
    }

    public RT_PCB.TTextAlignment GetDefault_CellAlignment()
    {
        return Implementation.GetDefault_CellAlignment();
    }

    public RT_PCB.TTextAlignment GetDefault_HeaderAlignment()
    {
        return Implementation.GetDefault_HeaderAlignment();
    }

    public int GetDefault_MinWidth()
    {
        return Implementation.GetDefault_MinWidth();
    }

    public bool GetDefault_Visible()
    {
        return Implementation.GetDefault_Visible();
    }

    public int GetDefault_Width()
    {
        return Implementation.GetDefault_Width();
    }

    /// <summary>
    /// The Can* queries are answered only by the implementation. MoveUp, MoveDown and the Visible
    /// setter do not check them first, so a caller who needs the guard must ask before acting.
    /// </summary>
    public bool CanHide()
    {
        return Implementation.CanHide();
    }

    public bool CanMoveDown()
    {
        return Implementation.CanMoveDown();
    }

    public bool CanMoveUp()
    {
        return Implementation.CanMoveUp();
    }

    public bool CanShow()
    {
        return Implementation.CanShow();
    }

    public void CopyTo(SmartUnionCustomTableColumn aColumn)
    {
        // The target column is passed as its implementation, and a null aColumn arrives as null.
        Implementation.CopyTo(aColumn?.Implementation);
    }

    public void MoveDown()
    {
        Implementation.MoveDown();
    }

    public void MoveUp()
    {
        Implementation.MoveUp();
    }

    public void Reset()
    {
        Implementation.Reset();
    }

    /// <summary>
    /// Every get and set below goes through a private accessor above, so each access is a call into
    /// the implementation.
    /// </summary>
    public bool Autosize
    {
        get => GetProperty_Autosize();
        set => SetProperty_Autosize(value);
    }

    public string Caption
    {
        get => GetProperty_Caption();
        set => SetProperty_Caption(value);
    }

    public RT_PCB.TTextAlignment CellAlignment
    {
        get => GetProperty_CellAlignment();
        set => SetProperty_CellAlignment(value);
    }

    public RT_PCB.TTextAlignment HeaderAlignment
    {
        get => GetProperty_HeaderAlignment();
        set => SetProperty_HeaderAlignment(value);
    }

    /// <summary>
    /// Read-only and fetched on each access, with no setter in this class.
    /// </summary>
    public int Index => GetIndex();

    public int MinWidth
    {
        get => GetProperty_MinWidth();
        set => SetProperty_MinWidth(value);
    }


    /// <summary>
    /// Read-only; the string constructor is the only place this class supplies a name.
    /// </summary>
    public string Name => GetProperty_Name();

    public bool Visible
    {
        get => GetProperty_Visible();
        set => SetProperty_Visible(value);
    }

    public int Width
    {
        get => GetProperty_Width();
        set => SetProperty_Width(value);
    }


    public bool DoChecking
    {
        get => GetProperty_DoChecking();
        set => SetProperty_DoChecking(value);
    }

    /// <summary>
    /// Assigning null forwards null, as the private setter shows.
    /// </summary>
    public SmartUnionCustomTableColumns Owner
    {
        get => GetProperty_Owner();
        set => SetProperty_Owner(value);
    }
    /// <summary>
    /// Hides the base Implementation with a cast to the column interface. The cast throws
    /// InvalidCastException if the stored field holds another implementation type.
    /// </summary>
    internal new ISmartUnionCustomTableColumnImplementation Implementation => (ISmartUnionCustomTableColumnImplementation)base.implementation;
}
}
