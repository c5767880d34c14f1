/*
 * Wraps one column of a drill table. Constructors create a native column implementation and link
 * this wrapper to it. They then initialize it from a column type and parent table, from those plus
 * an explicit caption, or from a name alone. Properties for alignment, column type, sort settings,
 * value hash, autosize and minimum width all forward to Implementation. Autosize and MinWidth call
 * members that carry the IDrillTableColumnImplementation suffix. GetColumnValue formats one value
 * for a hole size, and ParentTable maps the owning table back to its DrillTable wrapper.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;


public class DrillTableColumn : SmartUnionCustomTableColumn 
{
    /// <summary>
    /// parentTable may be null, in which case its implementation is passed as null.
    /// </summary>
    public DrillTableColumn(RT_PCB.TDrillTableColumnType columnType, DrillTable parentTable) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IDrillTableColumnImplementation(columnType, parentTable?.Implementation);
    }

    /// <summary>
    /// Same as the constructor above, except that aCaption is also passed to the native init.
    /// </summary>
    public DrillTableColumn(RT_PCB.TDrillTableColumnType aColumnType, string aCaption, DrillTable aParentTable) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IDrillTableColumnImplementation(aColumnType, aCaption, aParentTable?.Implementation);
    }

    public DrillTableColumn(string aName) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aName);
    }

    /// <summary>
    /// Runs no InitAfterCreation overload, so the column keeps whatever state the native
    /// implementation starts with.
    /// </summary>
    public DrillTableColumn() : base(false, false) 
    {
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Skips InvokeCreateImplementation, so Implementation yields null on an instance built this
    /// way. CreateDefault relies on this overload.
    /// </summary>
    protected DrillTableColumn(bool dummy1, bool dummy2) : base(false, false) { }

    internal static DrillTableColumn CreateDefault()
    {
        return new DrillTableColumn(false, false);
    }

    /// <summary>
    /// The autosize pair calls the IDrillTableColumnImplementation-suffixed native members in both
    /// directions.
    /// </summary>
    private void SetProperty_Autosize(bool aValue)
    {
        Implementation.SetProperty_Autosize_IDrillTableColumnImplementation(aValue);
    }

    private bool GetProperty_Autosize()
    {
        return Implementation.GetProperty_Autosize_IDrillTableColumnImplementation();
    }

    private RT_PCB.TTextAlignment GetProperty_TextAlignment()
    {
        return Implementation.GetProperty_TextAlignment();
    }

    private void SetProperty_TextAlignment(RT_PCB.TTextAlignment aValue)
    {
        Implementation.SetProperty_TextAlignment(aValue);
    }

    private RT_PCB.TDrillTableColumnType GetProperty_ColumnType()
    {
        return Implementation.GetProperty_ColumnType();
    }

    private void SetProperty_ColumnType(RT_PCB.TDrillTableColumnType aValue)
    {
        Implementation.SetProperty_ColumnType(aValue);
    }

    private bool GetProperty_Sorted()
    {
        return Implementation.GetProperty_Sorted();
    }

    private void SetProperty_Sorted(bool aValue)
    {
        Implementation.SetProperty_Sorted(aValue);
    }

    private bool GetProperty_SortAsc()
    {
        return Implementation.GetProperty_SortAsc();
    }

    private void SetProperty_SortAsc(bool aValue)
    {
        Implementation.SetProperty_SortAsc(aValue);
    }

    private int GetProperty_SortIndex()
    {
        return Implementation.GetProperty_SortIndex();
    }

    private void SetProperty_SortIndex(int aValue)
    {
        Implementation.SetProperty_SortIndex(aValue);
    }

    /// <summary>
    /// The value hash crosses in both directions. The getter wraps the result as HoleHash, and the
    /// setter unwraps its argument, passing null as null.
    /// </summary>
    private HoleHash GetProperty_ValueHash()
    {
        return BaseWrapper.GetManagedWrapper<HoleHash>(Implementation.GetProperty_ValueHash());
    }

    private void SetProperty_ValueHash(HoleHash aValue)
    {
        Implementation.SetProperty_ValueHash(aValue?.Implementation);
    }

    private int GetProperty_MinWidth()
    {
        return Implementation.GetProperty_MinWidth_IDrillTableColumnImplementation();
    }

    private void SetProperty_MinWidth(int aValue)
    {
        Implementation.SetProperty_MinWidth_IDrillTableColumnImplementation(aValue);
    }

    /// <summary>
    /// No setter is exposed. In this class, the parent can only be passed in through a constructor.
    /// </summary>
    private DrillTable GetProperty_ParentTable()
    {
        return BaseWrapper.GetManagedWrapper<DrillTable>(Implementation.GetProperty_ParentTable());
    }

    /// <summary>
    /// Same create-store-register sequence as the other wrappers, using the factory's column
    /// creator.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateDrillTableColumnImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// The defaults are mils, no secondary units, 2 decimals for imperial and 3 for metric. For
    /// example, a call with only aBoard and holeSizeInfo formats in mils with precision 2. Both
    /// precision values are always passed, whatever aUnits is.
    /// </summary>
    public string GetColumnValue(Primitive aBoard, PCBInterfaces.IHoleSizeInfo holeSizeInfo, RT_PCB.TUnit aUnits = RT_PCB.TUnit.eMils, bool aUseSecondary = false, int imperialPrec = 2, int metricPrec = 3)
    {
        return Implementation.GetColumnValue(aBoard?.Implementation, holeSizeInfo, aUnits, aUseSecondary, imperialPrec, metricPrec);
    }

    public RT_PCB.TDrillTableColumnType ColumnType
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


    public bool Sorted
    {
        get
        {
            return GetProperty_Sorted();
        }

        set
        {
            SetProperty_Sorted(value);
        }

    }


    public bool SortAsc
    {
        get
        {
            return GetProperty_SortAsc();
        }

        set
        {
            SetProperty_SortAsc(value);
        }

    }


    public int SortIndex
    {
        get
        {
            return GetProperty_SortIndex();
        }

        set
        {
            SetProperty_SortIndex(value);
        }

    }


    public RT_PCB.TTextAlignment TextAlignment
    {
        get
        {
            return GetProperty_TextAlignment();
        }

        set
        {
            SetProperty_TextAlignment(value);
        }

    }


    public HoleHash ValueHash
    {
        get
        {
            return GetProperty_ValueHash();
        }

        set
        {
            SetProperty_ValueHash(value);
        }

    }


    public bool Autosize
    {
        get
        {
            return GetProperty_Autosize();
        }

        set
        {
            SetProperty_Autosize(value);
        }

    }


    public int MinWidth
    {
        get
        {
            return GetProperty_MinWidth();
        }

        set
        {
            SetProperty_MinWidth(value);
        }

    }


    public DrillTable ParentTable
    {
        get
        {
            return GetProperty_ParentTable();
        }

    }


    /// <summary>
    /// Casts the inherited field to the column interface. A null field gives null, and a field of
    /// another type throws InvalidCastException.
    /// </summary>
    internal DrillTableObject_intf.IDrillTableColumnImplementation Implementation
    {
        get
        {
            return (DrillTableObject_intf.IDrillTableColumnImplementation)implementation;
        }

    }


}
