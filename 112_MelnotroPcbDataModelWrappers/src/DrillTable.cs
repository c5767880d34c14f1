/*
 * Exposes a drill table object to managed code as a thin wrapper. Each public constructor gets a
 * native implementation from NativeImplementationFactory, links this wrapper to it, and then runs
 * one of the InitAfterCreation overloads. Every property and method after that forwards to the
 * Implementation view of the inherited implementation field. Wrapper arguments are turned into
 * their implementations with ?., so a null reaches the native side as null. Returned
 * implementations, such as the font and the columns, are turned back into wrappers with
 * BaseWrapper.GetManagedWrapper. The class declares no fields of its own, so all table state lives
 * behind Implementation.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;


public class DrillTable : SmartUnionCustomTableObject 
{
    /// <summary>
    /// Builds a table whose text uses fontObject. InvokeCreateImplementation comes first because
    /// the init call goes through Implementation, which casts the inherited field that
    /// CreateImplementation fills. A null fontObject is passed on as a null implementation and does
    /// not throw here.
    /// </summary>
    public DrillTable(Text fontObject) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation_IDrillTableImplementation(fontObject?.Implementation);
    }

    /// <summary>
    /// The parameterless form runs the plain InitAfterCreation overload and supplies no font.
    /// </summary>
    public DrillTable() : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Initializes the native object from an existing data-model primitive, which is passed as is
    /// and not wrapped.
    /// </summary>
    public DrillTable(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false) 
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Leaves out InvokeCreateImplementation, so no native object is created here. Implementation
    /// then yields null, and forwarded calls throw NullReferenceException until the field is
    /// assigned. The two flags only select this overload.
    /// </summary>
    protected DrillTable(bool dummy1, bool dummy2) : base(false, false) { }

    /// <summary>
    /// Returns a bare instance from the protected constructor, with no native object behind it.
    /// </summary>
    internal static DrillTable CreateDefault()
    {
        return new DrillTable(false, false);
    }

    /// <summary>
    /// Converts the native font object back into its Text wrapper through GetManagedWrapper.
    /// </summary>
    private Text GetProperty_UseFont()
    {
        return BaseWrapper.GetManagedWrapper<Text>(Implementation.GetProperty_UseFont());
    }

    private int GetProperty_LineWidth()
    {
        return Implementation.GetProperty_LineWidth();
    }

    private void SetProperty_LineWidth(int aValue)
    {
        Implementation.SetProperty_LineWidth(aValue);
    }

    private int GetProperty_SymbolSize()
    {
        return Implementation.GetProperty_SymbolSize();
    }

    private int GetProperty_LayerPairIndex()
    {
        return Implementation.GetProperty_LayerPairIndex();
    }

    private void SetProperty_LayerPairIndex(int aValue)
    {
        Implementation.SetProperty_LayerPairIndex(aValue);
    }

    private StdTypesArray_intf.IDynIntegerArray GetProperty_LayerPairIndices()
    {
        return Implementation.GetProperty_LayerPairIndices();
    }

    private void SetProperty_LayerPairIndices(StdTypesArray_intf.IDynIntegerArray aValue)
    {
        Implementation.SetProperty_LayerPairIndices(aValue);
    }

    private int GetProperty_LayerPairIndicesCount()
    {
        return Implementation.GetProperty_LayerPairIndicesCount();
    }

    private void SetProperty_LayerPairIndicesCount(int aValue)
    {
        Implementation.SetProperty_LayerPairIndicesCount(aValue);
    }

    /// <summary>
    /// Reads the column collection through the IDrillTableImplementation-suffixed getter and wraps
    /// it as DrillTableColumns.
    /// </summary>
    private DrillTableColumns GetProperty_Columns()
    {
        return BaseWrapper.GetManagedWrapper<DrillTableColumns>(Implementation.GetProperty_Columns_IDrillTableImplementation());
    }

    private RT_PCB.TUnit GetProperty_PrimaryUnits()
    {
        return Implementation.GetProperty_PrimaryUnits();
    }

    private void SetProperty_PrimaryUnits(RT_PCB.TUnit aValue)
    {
        Implementation.SetProperty_PrimaryUnits(aValue);
    }

    private bool GetProperty_UseSecondaryUnits()
    {
        return Implementation.GetProperty_UseSecondaryUnits();
    }

    private void SetProperty_UseSecondaryUnits(bool aValue)
    {
        Implementation.SetProperty_UseSecondaryUnits(aValue);
    }

    private RT_PCB.TDrillTableStyle GetProperty_DrillTableStyle()
    {
        return Implementation.GetProperty_DrillTableStyle();
    }

    private void SetProperty_DrillTableStyle(RT_PCB.TDrillTableStyle aValue)
    {
        Implementation.SetProperty_DrillTableStyle(aValue);
    }

    private int GetProperty_ImperialPrec()
    {
        return Implementation.GetProperty_ImperialPrec();
    }

    private void SetProperty_ImperialPrec(int aValue)
    {
        Implementation.SetProperty_ImperialPrec(aValue);
    }

    private int GetProperty_MetricPrec()
    {
        return Implementation.GetProperty_MetricPrec();
    }

    private void SetProperty_MetricPrec(int aValue)
    {
        Implementation.SetProperty_MetricPrec(aValue);
    }

    private bool GetProperty_IncludeTotal()
    {
        return Implementation.GetProperty_IncludeTotal();
    }

    private void SetProperty_IncludeTotal(bool aValue)
    {
        Implementation.SetProperty_IncludeTotal(aValue);
    }

    /// <summary>
    /// nint has the width of the process, so this ID is 32 or 64 bits depending on where the code
    /// runs.
    /// </summary>
    private nint GetProperty_StoredBoldFontID()
    {
        return Implementation.GetProperty_StoredBoldFontID();
    }

    private void SetProperty_StoredBoldFontID(nint aValue)
    {
        Implementation.SetProperty_StoredBoldFontID(aValue);
    }

    private bool GetProperty_FromDotLegend()
    {
        return Implementation.GetProperty_FromDotLegend();
    }

    private void SetProperty_FromDotLegend(bool aValue)
    {
        Implementation.SetProperty_FromDotLegend(aValue);
    }

    /// <summary>
    /// Unwraps the Text to its implementation. A null font is passed through as null.
    /// </summary>
    private void SetProperty_UseFont(Text aValue)
    {
        Implementation.SetProperty_UseFont(aValue?.Implementation);
    }

    /// <summary>
    /// Asks the factory for a drill table implementation, passing a zero pointer. It stores the
    /// result in the inherited implementation field, which the Implementation property later casts.
    /// It registers this wrapper on that implementation before returning it.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateDrillTableImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public void SimpleRotate(int ax, int ay, double rotationAngle)
    {
        Implementation.SimpleRotate(ax, ay, rotationAngle);
    }

    /// <summary>
    /// Draws symbol number iSymbol at (x, y) with the given scale. textAlignment defaults to
    /// centre-centre. A null board goes to the native call as null.
    /// </summary>
    public void DrawSymbol(Primitive board, int iSymbol, int x, int y, int scale, RT_PCB.TTextAlignment textAlignment = RT_PCB.TTextAlignment.eTextAlign_CenterCenter)
    {
        Implementation.DrawSymbol(board?.Implementation, iSymbol, x, y, scale, textAlignment);
    }

    public void CalcLayout()
    {
        Implementation.CalcLayout();
    }

    /// <summary>
    /// Computes the text for one cell natively from the board, the column's implementation and the
    /// hole size record. holeSizeInfo is already an interface, so it goes through unchanged.
    /// </summary>
    public string GetCellText(Primitive board, DrillTableColumn column, PCBInterfaces.IHoleSizeInfo holeSizeInfo)
    {
        return Implementation.GetCellText(board?.Implementation, column?.Implementation, holeSizeInfo);
    }

    public void FillDefaultColumns()
    {
        Implementation.FillDefaultColumns();
    }

    /// <summary>
    /// Takes a set of column types, so one call can act on several columns at once.
    /// </summary>
    public void FillCustomColumns(RT_PCB.TDrillTableColumnTypeSet typeSet)
    {
        Implementation.FillCustomColumns(typeSet);
    }

    /// <summary>
    /// visible defaults to true, so a call with only typeSet makes those columns visible.
    /// </summary>
    public void SetColumnVisible(RT_PCB.TDrillTableColumnTypeSet typeSet, bool visible = true)
    {
        Implementation.SetColumnVisible(typeSet, visible);
    }

    public void UpdateColumnsAfterPlacement()
    {
        Implementation.UpdateColumnsAfterPlacement();
    }

    /// <summary>
    /// SaveState and RestoreState are separate native calls. The wrapper keeps no saved copy
    /// itself.
    /// </summary>
    public void SaveState()
    {
        Implementation.SaveState();
    }

    public void RestoreState()
    {
        Implementation.RestoreState();
    }

    public int GetVisibleColumnCount()
    {
        return Implementation.GetVisibleColumnCount();
    }

    public void Hide()
    {
        Implementation.Hide();
    }

    public Text UseFont
    {
        get
        {
            return GetProperty_UseFont();
        }

        set
        {
            SetProperty_UseFont(value);
        }

    }


    public int LineWidth
    {
        get
        {
            return GetProperty_LineWidth();
        }

        set
        {
            SetProperty_LineWidth(value);
        }

    }


    /// <summary>
    /// Read-only here, because no setter is exposed for SymbolSize.
    /// </summary>
    public int SymbolSize
    {
        get
        {
            return GetProperty_SymbolSize();
        }

    }


    public int LayerPairIndex
    {
        get
        {
            return GetProperty_LayerPairIndex();
        }

        set
        {
            SetProperty_LayerPairIndex(value);
        }

    }


    public StdTypesArray_intf.IDynIntegerArray LayerPairIndices
    {
        get
        {
            return GetProperty_LayerPairIndices();
        }

        set
        {
            SetProperty_LayerPairIndices(value);
        }

    }


    public int LayerPairIndicesCount
    {
        get
        {
            return GetProperty_LayerPairIndicesCount();
        }

        set
        {
            SetProperty_LayerPairIndicesCount(value);
        }

    }


    /// <summary>
    /// Read-only. Callers change columns through the returned collection and cannot assign a new
    /// collection. Each read wraps whatever the implementation returns.
    /// </summary>
    public DrillTableColumns Columns
    {
        get
        {
            return GetProperty_Columns();
        }

    }


    public RT_PCB.TUnit PrimaryUnits
    {
        get
        {
            return GetProperty_PrimaryUnits();
        }

        set
        {
            SetProperty_PrimaryUnits(value);
        }

    }


    public bool UseSecondaryUnits
    {
        get
        {
            return GetProperty_UseSecondaryUnits();
        }

        set
        {
            SetProperty_UseSecondaryUnits(value);
        }

    }


    public RT_PCB.TDrillTableStyle DrillTableStyle
    {
        get
        {
            return GetProperty_DrillTableStyle();
        }

        set
        {
            SetProperty_DrillTableStyle(value);
        }

    }


    public int ImperialPrec
    {
        get
        {
            return GetProperty_ImperialPrec();
        }

        set
        {
            SetProperty_ImperialPrec(value);
        }

    }


    public int MetricPrec
    {
        get
        {
            return GetProperty_MetricPrec();
        }

        set
        {
            SetProperty_MetricPrec(value);
        }

    }


    public bool IncludeTotal
    {
        get
        {
            return GetProperty_IncludeTotal();
        }

        set
        {
            SetProperty_IncludeTotal(value);
        }

    }


    public nint StoredBoldFontID
    {
        get
        {
            return GetProperty_StoredBoldFontID();
        }

        set
        {
            SetProperty_StoredBoldFontID(value);
        }

    }


    public bool FromDotLegend
    {
        get
        {
            return GetProperty_FromDotLegend();
        }

        set
        {
            SetProperty_FromDotLegend(value);
        }

    }


    /// <summary>
    /// Casts the inherited implementation field to the drill table interface. A field of another
    /// type throws InvalidCastException, and a null field gives null.
    /// </summary>
    internal DrillTableObject_intf.IDrillTableImplementation Implementation
    {
        get
        {
            return (DrillTableObject_intf.IDrillTableImplementation)implementation;
        }

    }


}
