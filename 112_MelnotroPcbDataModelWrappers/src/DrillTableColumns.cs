/*
 * Wraps the ordered column collection of a drill table. The constructor ties the native collection
 * to an optional owning table. Columns can be added or looked up by type, read or replaced by
 * index, and enumerated through a native enumerator wrapped as IEnumerator<DrillTableColumn>.
 * Indexed access is offered twice, through the public indexer and through the nested _Items
 * interface that Items returns. Both reach the same GetItem and SetItem pair.
 */
using System.Collections.Generic;
namespace Melnotro.Pcb.DataModel.Wrappers;


public class DrillTableColumns : SmartUnionCustomTableColumns, DrillTableColumns._Items 
{
    /// <summary>
    /// aDrillTable defaults to null, and a null owner goes to the native init as null.
    /// </summary>
    public DrillTableColumns(DrillTable aDrillTable = null) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IDrillTableColumnsImplementation(aDrillTable?.Implementation);
    }

    protected DrillTableColumns(bool dummy1, bool dummy2) : base(false, false) { }

    internal static DrillTableColumns CreateDefault()
    {
        return new DrillTableColumns(false, false);
    }

    /// <summary>
    /// The index is passed on unchecked, so any range rule is enforced by the implementation.
    /// </summary>
    private DrillTableColumn GetItem(int aIndex)
    {
        return BaseWrapper.GetManagedWrapper<DrillTableColumn>(Implementation.GetItem(aIndex));
    }

    private void SetItem(int aIndex, DrillTableColumn aColumn)
    {
        Implementation.SetItem(aIndex, aColumn?.Implementation);
    }

    private DrillTable GetProperty_DrillTable()
    {
        return BaseWrapper.GetManagedWrapper<DrillTable>(Implementation.GetProperty_DrillTable());
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateDrillTableColumnsImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Returns the native result of adding a column of aColumnType, wrapped as a DrillTableColumn.
    /// </summary>
    public DrillTableColumn Add(RT_PCB.TDrillTableColumnType aColumnType)
    {
        return BaseWrapper.GetManagedWrapper<DrillTableColumn>(Implementation.Add_IDrillTableColumnsImplementation(aColumnType));
    }

    public string CaptionByColumnType(RT_PCB.TDrillTableColumnType aColumnType)
    {
        return Implementation.CaptionByColumnType(aColumnType);
    }

    public DrillTableColumn FindByColumnType(RT_PCB.TDrillTableColumnType aColumnType)
    {
        return BaseWrapper.GetManagedWrapper<DrillTableColumn>(Implementation.FindByColumnType(aColumnType));
    }

    public DrillTableColumn GetByColumnType(RT_PCB.TDrillTableColumnType aColumnType)
    {
        return BaseWrapper.GetManagedWrapper<DrillTableColumn>(Implementation.GetByColumnType(aColumnType));
    }

    /// <summary>
    /// Lets foreach walk the columns. Each step comes from the native enumerator, adapted by
    /// DrillTableColumnImplementationEnumerator.Create.
    /// </summary>
    public System.Collections.Generic.IEnumerator<DrillTableColumn> GetEnumerator()
    {
        return DrillTableColumnImplementationEnumerator.Create(Implementation.GetEnumerator_IDrillTableColumnsImplementation());
    }

    public void Pack()
    {
        Implementation.Pack();
    }

    /// <summary>
    /// Returns this object viewed as _Items, so Items[i] and this[i] end in the same GetItem call.
    /// </summary>
    public _Items Items
    {
        get
        {
            return this;
        }

    }


    /// <summary>
    /// Explicit interface implementation, reachable only through an _Items reference such as the
    /// one Items returns.
    /// </summary>
    DrillTableColumn _Items.this[int aIndex]
    {
        get
        {
            return GetItem(aIndex);
        }

        set
        {
            SetItem(aIndex, value);
        }

    }


    public DrillTableColumn this[int aIndex]
    {
        get
        {
            return GetItem(aIndex);
        }

        set
        {
            SetItem(aIndex, value);
        }

    }


    public DrillTable DrillTable
    {
        get
        {
            return GetProperty_DrillTable();
        }

    }


    internal DrillTableObject_intf.IDrillTableColumnsImplementation Implementation
    {
        get
        {
            return (DrillTableObject_intf.IDrillTableColumnsImplementation)implementation;
        }

    }


    /// <summary>
    /// Declares just the indexer, so Items exposes nothing else of the collection.
    /// </summary>
    public interface _Items 
    {
        DrillTableColumn this[int aIndex]
        {
            get;
            set;
        }

    }

}
