/*
 * Wraps one column of a layer stack table. Constructors create a native column implementation and
 * link this wrapper to it. They then set the name, column type and substack index, or only the
 * name; the parameterless constructor skips initialization. Column type, substack index and
 * substack name are read-write, while the pattern set and parent table are read-only. Clone and
 * ParentTable return their native results as wrappers through GetManagedWrapper.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;


public class LayerStackTableColumn : SmartUnionCustomTableColumn 
{
    /// <summary>
    /// aSubstackIndex defaults to -1 and is passed on to the native init as given.
    /// </summary>
    public LayerStackTableColumn(string aName, RT_PCB.TLayerStackTableColumnType aColumnType, int aSubstackIndex = -1) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_ILayerStackTableColumnImplementation(aName, aColumnType, aSubstackIndex);
    }

    public LayerStackTableColumn(string aName) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aName);
    }

    /// <summary>
    /// No init call runs, so the column starts with the implementation's own initial state.
    /// </summary>
    public LayerStackTableColumn() : base(false, false) 
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Skips creating an implementation, so Implementation yields null on such an instance.
    /// </summary>
    protected LayerStackTableColumn(bool dummy1, bool dummy2) : base(false, false) { }

    internal static LayerStackTableColumn CreateDefault()
    {
        return new LayerStackTableColumn(false, false);
    }

    /// <summary>
    /// Returned as a TPatternSet value, and no setter is exposed.
    /// </summary>
    private LayerStackTableObjectDefs.TPatternSet GetProperty_PatternSet()
    {
        return Implementation.GetProperty_PatternSet();
    }

    private LayerStackTable GetProperty_ParentTable()
    {
        return BaseWrapper.GetManagedWrapper<LayerStackTable>(Implementation.GetProperty_ParentTable());
    }

    private RT_PCB.TLayerStackTableColumnType GetProperty_ColumnType()
    {
        return Implementation.GetProperty_ColumnType();
    }

    private void SetProperty_ColumnType(RT_PCB.TLayerStackTableColumnType aValue)
    {
        Implementation.SetProperty_ColumnType(aValue);
    }

    private int GetProperty_SubstackIndex()
    {
        return Implementation.GetProperty_SubstackIndex();
    }

    private void SetProperty_SubstackIndex(int aValue)
    {
        Implementation.SetProperty_SubstackIndex(aValue);
    }

    private string GetProperty_SubstackName()
    {
        return Implementation.GetProperty_SubstackName();
    }

    private void SetProperty_SubstackName(string aValue)
    {
        Implementation.SetProperty_SubstackName(aValue);
    }

    /// <summary>
    /// Stores the factory result in the inherited field and registers this wrapper on it before
    /// returning.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateLayerStackTableColumnImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Asks the implementation for a copy and returns it wrapped through GetManagedWrapper.
    /// </summary>
    public LayerStackTableColumn Clone()
    {
        return BaseWrapper.GetManagedWrapper<LayerStackTableColumn>(Implementation.Clone());
    }

    /// <summary>
    /// Reads the default index from the implementation and does not assign SubstackIndex.
    /// </summary>
    public int GetDefault_SubstackIndex()
    {
        return Implementation.GetDefault_SubstackIndex();
    }

    public LayerStackTable ParentTable
    {
        get
        {
            return GetProperty_ParentTable();
        }

    }


    public RT_PCB.TLayerStackTableColumnType ColumnType
    {
        get
        {
            return GetProperty_ColumnType();
        }

        set
        {
            SetProperty_ColumnType(value);
        }

    }


    public LayerStackTableObjectDefs.TPatternSet PatternSet
    {
        get
        {
            return GetProperty_PatternSet();
        }

    }


    public int SubstackIndex
    {
        get
        {
            return GetProperty_SubstackIndex();
        }

        set
        {
            SetProperty_SubstackIndex(value);
        }

    }


    /// <summary>
    /// SubstackName and SubstackIndex forward separately, and the wrapper does nothing to keep them
    /// in step.
    /// </summary>
    public string SubstackName
    {
        get
        {
            return GetProperty_SubstackName();
        }

        set
        {
            SetProperty_SubstackName(value);
        }

    }


    internal LayerStackTableObject_intf.ILayerStackTableColumnImplementation Implementation
    {
        get
        {
            return (LayerStackTableObject_intf.ILayerStackTableColumnImplementation)implementation;
        }

    }


}
