namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;
using RT_PCB;


/// <summary>
/// <para>
/// A table that displays the layer stack of the board.
/// </para>
/// <para>
/// Its <see cref="LayerStackTableColumns"/> collection holds the <see cref="LayerStackTableColumn"/> objects
/// that define the columns of the table; rows are added with <see cref="AddRow"/>.
/// </para>
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class LayerStackTable : SmartUnionCustomTableObject
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public LayerStackTable() : base(false , false)
    {
        // The native object is created before it is initialised; reversing these two calls would
        // initialise nothing.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public LayerStackTable(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false , false)
    {
        InvokeCreateImplementation();
        // Initialises the native table from an existing data-model primitive instead of from
        // defaults.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Builds the wrapper without any native object; used only by CreateDefault, where the
    /// implementation is attached afterwards.
    /// </summary>
    protected LayerStackTable(bool dummy1 , bool dummy2) : base(false , false)
    { }

    internal static LayerStackTable CreateDefault()
        => new LayerStackTable(false , false);
    
	
	
	/// <summary>
	/// Determines the unit in which the numbers on the LayerStackTable are displayed. Please see <see cref="TUnit"/> declaration.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TUnit Units
	{
		get
		{
			return GetProperty_Units();
		}
		set
		{
			SetProperty_Units(value);
		}
	}
	private TUnit GetProperty_Units() =>
		Implementation.GetProperty_Units();
	private void SetProperty_Units(TUnit aValue) =>
		Implementation.SetProperty_Units(aValue);
	



	
	/// <summary>
	/// The width of the table lines.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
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
	private int GetProperty_LineWidth() =>
		Implementation.GetProperty_LineWidth();
	private void SetProperty_LineWidth(int aValue) =>
		Implementation.SetProperty_LineWidth(aValue);
	



	
	/// <summary>
	/// The used font.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public Text UsedFont
	{
		#nullable disable
		get
		{
			return GetProperty_UsedFont();
		}
		set
		{
			SetProperty_UsedFont(value);
		}
		#nullable restore
	}
	private Text GetProperty_UsedFont() =>
		GetManagedWrapper<Text> (Implementation.GetProperty_UsedFont());
	private void SetProperty_UsedFont(Text aValue) =>
		Implementation.SetProperty_UsedFont(aValue?.Implementation);
	



	
	/// <summary>
	/// Collection of columns.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public LayerStackTableColumns Columns
	{
		#nullable disable
		get
		{
			return GetProperty_Columns();
		}
		#nullable restore
	}
	/// <summary>
	/// The columns collection comes from the native table and is mapped back to its registered
	/// wrapper, so repeated reads give the same object while the table exists.
	/// </summary>
	private LayerStackTableColumns GetProperty_Columns() =>
		GetManagedWrapper<LayerStackTableColumns> (Implementation.GetProperty_Columns_ILayerStackTableImplementation());
	



	
	/// <summary>
	/// Determines wether the board map will be drawn next the LayerStackTable.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool IsDrawMap
	{
		get
		{
			return GetProperty_IsDrawMap();
		}
		set
		{
			SetProperty_IsDrawMap(value);
		}
	}
	private bool GetProperty_IsDrawMap() =>
		Implementation.GetProperty_IsDrawMap();
	private void SetProperty_IsDrawMap(bool aValue) =>
		Implementation.SetProperty_IsDrawMap(aValue);
	



	
	/// <summary>
	/// The scale of the board map.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int BoardMapScale
	{
		get
		{
			return GetProperty_BoardMapScale();
		}
		set
		{
			SetProperty_BoardMapScale(value);
		}
	}
	private int GetProperty_BoardMapScale() =>
		Implementation.GetProperty_BoardMapScale();
	private void SetProperty_BoardMapScale(int aValue) =>
		Implementation.SetProperty_BoardMapScale(aValue);
	



	
	/// <summary>
	/// Determines wether the Total Thikness will be drawn in the LayerStackTable.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool ShowTotalThickness
	{
		get
		{
			return GetProperty_ShowTotalThickness();
		}
		set
		{
			SetProperty_ShowTotalThickness(value);
		}
	}
	private bool GetProperty_ShowTotalThickness() =>
		Implementation.GetProperty_ShowTotalThickness();
	private void SetProperty_ShowTotalThickness(bool aValue) =>
		Implementation.SetProperty_ShowTotalThickness(aValue);
	



	
	/// <summary>
	/// The total thikness.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int TotalThickness
	{
		get
		{
			return GetProperty_TotalThickness();
		}
		set
		{
			SetProperty_TotalThickness(value);
		}
	}
	private int GetProperty_TotalThickness() =>
		Implementation.GetProperty_TotalThickness();
	private void SetProperty_TotalThickness(int aValue) =>
		Implementation.SetProperty_TotalThickness(aValue);
	



	
	/// <summary>
	/// Text for the total thickness entry; it is stored natively and not checked here, so a null
	/// value is passed on as null.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public string TotalThicknessTitle
	{
		#nullable disable
		get
		{
			return GetProperty_TotalThicknessTitle();
		}
		set
		{
			SetProperty_TotalThicknessTitle(value);
		}
		#nullable restore
	}
	private string GetProperty_TotalThicknessTitle() =>
		Implementation.GetProperty_TotalThicknessTitle();
	private void SetProperty_TotalThicknessTitle(string aValue) =>
		Implementation.SetProperty_TotalThicknessTitle(aValue);


    /// <inheritdoc cref="Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.CreateImplementation"/>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero requests a new native table rather than wrapping one that already exists.
        implementation = NativeImplementationFactory.Instance.CreateLayerStackTableImplementation(System.IntPtr.Zero);
        // Without this registration GetManagedWrapper could not find this instance from the native
        // table.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

	/// <summary>
    /// Initializes the table.
	/// </summary>	
    public void Reset()
    {
        Implementation.Reset();
    }

	/// <summary>
    /// Clears all the rows.
	/// </summary>	
    public void ClearRows()
    {
        Implementation.ClearRows();
    }

	/// <summary>
    /// Adds the row to the LayerStackTable.
	/// </summary>
    /// <param name="aRow">pointer to a row</param>	
    public void AddRow(nint aRow)
    {
        // aRow is a raw native pointer handed over unchanged; the caller must keep it valid for as
        // long as the native table needs it.
        Implementation.AddRow(aRow);
    }



    internal LayerStackTableObject_intf.ILayerStackTableImplementation Implementation
    {
        get
        {
            return ((LayerStackTableObject_intf.ILayerStackTableImplementation)(implementation));
        }
    }


}
