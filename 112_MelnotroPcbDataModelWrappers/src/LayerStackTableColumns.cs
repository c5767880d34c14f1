using System.Collections.Generic;
namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.DataModel.Net;

/// <summary>
/// <para>
/// A wrapper for a collection of LayerStackTableColumn objects in a LayerStackTable.
/// It is used to manage the columns displayed in the LayerStackTable.
/// </para>
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class LayerStackTableColumns : SmartUnionCustomTableColumns , LayerStackTableColumns._ColumnByIndex
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public LayerStackTableColumns(LayerStackTable aParentTable) : base(false , false)
    {
        // The native object must exist before it can be initialised, so creation always comes
        // first; InitAfterCreation on an uncreated implementation would have nothing to act on.
        InvokeCreateImplementation();
        // A null parent table is passed on as null rather than rejected here; how the native side
        // treats a table with no parent is decided there.
        Implementation.InitAfterCreation_ILayerStackTableColumnsImplementation(aParentTable?.Implementation);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public LayerStackTableColumns() : base(false , false)
    {
        // Same create-then-initialise order as the other constructor, but with no parent table
        // attached.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// This constructor creates no native object at all; it only exists so CreateDefault can build
    /// an empty shell that gets its implementation attached later.
    /// </summary>
    protected LayerStackTableColumns(bool dummy1 , bool dummy2) : base(false , false)
    { }

    /// <summary>
    /// Returns a wrapper whose implementation field is still unset, so any member that reads
    /// Implementation before one is attached will fail.
    /// </summary>
    internal static LayerStackTableColumns CreateDefault()
        => new LayerStackTableColumns(false , false);

    #region ColumnByIndex
    
    /// <summary>
    /// Exposes the indexer through a separately named property, so callers can write
    /// ColumnByIndex[i] as well as this[i]; both reach the same getter.
    /// </summary>
    public interface _ColumnByIndex 
    {
		/// <summary>
		/// Returns the column in the column collection having the required index.
		/// </summary>
		LayerStackTableColumn this[int aIndex] { get; }
    }

    public _ColumnByIndex ColumnByIndex 
    {
		#nullable disable
        get
        {
            // The collection itself implements the interface, so no separate object is created and
            // the property always returns this same instance.
            return (this);
        }
		#nullable restore

    }

    /// <inheritdoc cref="_ColumnByIndex"/>
    LayerStackTableColumn _ColumnByIndex. this [int aIndex] 
    {
        get
        {
            return GetProperty_ColumnByIndex(aIndex);
        }
    }
    /// <summary>
    /// Index checking is left to the native side; the wrapper adds no bounds check of its own.
    /// </summary>
    private LayerStackTableColumn GetProperty_ColumnByIndex(int aIndex) =>
        GetManagedWrapper<LayerStackTableColumn> (Implementation.GetProperty_ColumnByIndex_ILayerStackTableColumnsImplementation(aIndex));

	/// <summary>
	/// Returns the column in the column collection having the required index.
	/// </summary>
	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public LayerStackTableColumn this [int aIndex] 
	{
		get
		{
			return GetProperty_ColumnByIndex(aIndex);
		}
	}
    #endregion
	
	/// <summary>
	/// Gets the parent table.
	/// </summary>
	public LayerStackTable ParentTable 
	{
		#nullable disable
		get
		{
			return GetProperty_ParentTable();
		}
		#nullable restore
	}
	
	private LayerStackTable GetProperty_ParentTable() =>
		GetManagedWrapper<LayerStackTable> (Implementation.GetProperty_ParentTable());



	/// <summary>
	/// When this property is true the substack columns will be displayed in the LayerStackTable if they contain relevant information:
	/// e.g. table has columns named TOP and BOTTOM: adding one substack layer will also add two substack columns: SUBSTACKTOP and SUBSTACKBOTTOM;
	/// table has no columns: adding one layer will add a TOP and SUBSTACKTOP
	/// </summary>
	public bool AutoAddSubstackColumns 
	{
		get
		{
			return GetProperty_AutoAddSubstackColumns();
		}
		set
		{
			SetProperty_AutoAddSubstackColumns(value);
		}
	}
	private bool GetProperty_AutoAddSubstackColumns() =>
		Implementation.GetProperty_AutoAddSubstackColumns();
	private void SetProperty_AutoAddSubstackColumns(bool aValue) =>
		Implementation.SetProperty_AutoAddSubstackColumns(aValue);
    
	/// <inheritdoc cref="Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.CreateImplementation"/>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero asks the factory for a fresh native object rather than wrapping an existing
        // one.
        implementation = NativeImplementationFactory.Instance.CreateLayerStackTableColumnsImplementation(System.IntPtr.Zero);
        // Registering the wrapper lets GetManagedWrapper map the native object back to this
        // instance instead of creating a second wrapper.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// Returns an enumerator for all the wrapped LayerStackTableColumn items in the collection.
    /// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
    public System.Collections.Generic.IEnumerator<LayerStackTableColumn> GetEnumerator()
    {
        // The enumerator wraps the native one, so items are converted to LayerStackTableColumn
        // wrappers as they are read.
        return LayerStackTableColumnImplementationEnumerator.Create(Implementation.GetEnumerator_ILayerStackTableColumnsImplementation());
    }

	/// <summary>
    /// Initializes using the specified board.
	/// </summary>
    /// <param name="aBoard">The initialization board.</param>	
    public void Reset(Board aBoard)
    {
        // A null board is passed on as null; the wrapper does no check of its own.
        Implementation.Reset(aBoard?.Implementation);
    }

	/// <summary>
    /// Updates using the specified board.
	/// </summary>
    /// <param name="aBoard">The updating board.</param>	
    public void Udpate(Board aBoard)
    {
        Implementation.Udpate(aBoard?.Implementation);
    }


    internal LayerStackTableObject_intf.ILayerStackTableColumnsImplementation Implementation
    {
        get
        {
            // The cast assumes CreateImplementation stored this interface; a wrapper built by
            // CreateDefault with nothing attached has nothing to cast.
            return ((LayerStackTableObject_intf.ILayerStackTableColumnsImplementation)(implementation));
        }
    }


}
