/*
 * Manages the ordered columns of a custom smart-union table and forwards every operation to a
 * collection implementation. Columns passed in go down as their implementations. Columns coming
 * back from the indexers, from enumeration or from TryCreateColumnFromParameters are mapped to
 * SmartUnionCustomTableColumn wrappers. Two indexers exist, the public this[int] and the explicit
 * _ColumnByIndex one reached through ColumnByIndex, and both end in GetProperty_ColumnByIndex.
 * Count, VisibleColumnCount and IndexOf are asked of the implementation on every call.
 */
using System;
using System.Collections.Generic;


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
/// <summary>
/// Implements its own nested _ColumnByIndex interface, so ColumnByIndex can return this same object
/// typed as an indexer-only view.
/// </summary>
public class SmartUnionCustomTableColumns : BaseWrapper, SmartUnionCustomTableColumns._ColumnByIndex
{
    public SmartUnionCustomTableColumns()
        : base(false, false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    protected SmartUnionCustomTableColumns(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    internal static SmartUnionCustomTableColumns CreateDefault()
    {
        return new SmartUnionCustomTableColumns(false, false);
    }

    private SmartUnionCustomTableColumn GetProperty_ColumnByIndex(int aIndex)
    {
        // aIndex is not range-checked here; whatever the implementation does with an out-of-range
        // index is what callers get.
        return GetManagedWrapper<SmartUnionCustomTableColumn>(Implementation.GetProperty_ColumnByIndex(aIndex));
    }

    private int GetProperty_Count()
    {
        return Implementation.GetProperty_Count();
    }

    private int GetProperty_VisibleColumnCount()
    {
        return Implementation.GetProperty_VisibleColumnCount();
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // The factory gets IntPtr.Zero as its handle, and SetManagedWrapper below registers this
        // wrapper with the result.
        implementation =
            NativeImplementationFactory.Instance.CreateSmartUnionCustomTableColumnsImplementation(
                IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public void Export_ToParameters(IParameterList aParameters)
    {
        Implementation.Export_ToParameters(aParameters);
    }

    public void Import_FromParameters(IParameterList aParameters)
    {
        Implementation.Import_FromParameters(aParameters);
    }

    public SmartUnionCustomTableColumn TryCreateColumnFromParameters(IParameterList aParameters)
    {
        // Whatever column implementation the implementation produces from aParameters is passed
        // through GetManagedWrapper unchanged in meaning.
        return GetManagedWrapper<SmartUnionCustomTableColumn>(Implementation.TryCreateColumnFromParameters(aParameters));
    }

    public int Add(SmartUnionCustomTableColumn aColumn)
    {
        // Returns the implementation's int result as is. CanAdd is not consulted, so call it first
        // when that check matters.
        return Implementation.Add(aColumn?.Implementation);
    }

    public bool CanAdd(SmartUnionCustomTableColumn aColumn)
    {
        return Implementation.CanAdd(aColumn?.Implementation);
    }

    public bool CanRemove(SmartUnionCustomTableColumn aColumn)
    {
        // Remove and Extract do not call CanRemove themselves.
        return Implementation.CanRemove(aColumn?.Implementation);
    }

    public void Clear()
    {
        Implementation.Clear();
    }

    public void Extract(SmartUnionCustomTableColumn aColumn)
    {
        // Extract and Remove are separate calls on the implementation; this class adds no
        // difference between them.
        Implementation.Extract(aColumn?.Implementation);
    }

    public IEnumerator<SmartUnionCustomTableColumn> GetEnumerator()
    {
        // Wraps the implementation's enumerator so that iteration yields column wrappers. Because
        // a public GetEnumerator exists, foreach works on this collection through C# pattern-based
        // enumeration.
        return SmartUnionCustomTableColumnImplementationEnumerator.Create(Implementation.GetEnumerator());
    }

    public int IndexOf(SmartUnionCustomTableColumn aColumn)
    {
        return Implementation.IndexOf(aColumn?.Implementation);
    }

    public void Insert(int aIndex, SmartUnionCustomTableColumn aColumn)
    {
        // The index and the column's implementation are forwarded unchanged, and a null column is
        // passed as null.
        Implementation.Insert(aIndex, aColumn?.Implementation);
    }

    public void Remove(SmartUnionCustomTableColumn aColumn)
    {
        Implementation.Remove(aColumn?.Implementation);
    }

    public void MoveUp(int aIndex)
    {
        // Unlike the column's own MoveUp and MoveDown, these take the index of the column to move.
        Implementation.MoveUp(aIndex);
    }

    public void MoveDown(int aIndex)
    {
        Implementation.MoveDown(aIndex);
    }

    /// <summary>
    /// A cast of this object, not a copy, so the view always reflects the collection's current
    /// contents.
    /// </summary>
    public _ColumnByIndex ColumnByIndex => (_ColumnByIndex)this;

    /// <summary>
    /// Explicit interface member, reachable only through a _ColumnByIndex reference such as
    /// ColumnByIndex.
    /// </summary>
    SmartUnionCustomTableColumn _ColumnByIndex.this[int aIndex] => GetProperty_ColumnByIndex(aIndex);

    public SmartUnionCustomTableColumn this[int aIndex] => GetProperty_ColumnByIndex(aIndex);

    public int Count => GetProperty_Count();

    public int VisibleColumnCount => GetProperty_VisibleColumnCount();
    /// <summary>
    /// Hides the base Implementation with a cast to the collection interface. The cast throws
    /// InvalidCastException on another implementation type.
    /// </summary>
    internal new ISmartUnionCustomTableColumnsImplementation Implementation => (ISmartUnionCustomTableColumnsImplementation)base.implementation;

    /// <summary>
    /// Declares only a read-only indexer, so a caller holding this view can do nothing but index
    /// columns.
    /// </summary>
    public interface _ColumnByIndex
    {
        SmartUnionCustomTableColumn this[int aIndex] { get; }
    }
}
}
