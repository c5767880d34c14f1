namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;


/// <summary>
/// <para>
/// The OLEMetaDataObject is the meta-data wrapper for an OLE object resource.
/// It holds the embedded OLE data, its EMF representation and its sizes.
///</para>
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class OLEMetaDataObject : SmartUnionObject
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public OLEMetaDataObject() : base(false , false)
    {
        // Creation has to come before initialisation; InitAfterCreation works on the object that
        // InvokeCreateImplementation just made.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public OLEMetaDataObject(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false , false)
    {
        InvokeCreateImplementation();
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Leaves the implementation unset; only CreateDefault uses it, and an implementation must be
    /// attached before any property is read.
    /// </summary>
    protected OLEMetaDataObject(bool dummy1 , bool dummy2) : base(false , false)
    { }

    internal static OLEMetaDataObject CreateDefault()
        => new OLEMetaDataObject(false , false);
    
	
	
	/// <summary>
	/// Original width of OLE object
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int OrigXSize
	{
		get
		{
			return GetProperty_OrigXSize();
		}
		set
		{
			SetProperty_OrigXSize(value);
		}
	}
	/// <summary>
	/// Both the setter and the getter pass the value through unchanged; sizes are not checked on
	/// the managed side.
	/// </summary>
	private void SetProperty_OrigXSize(int aValue) =>
		Implementation.SetProperty_OrigXSize(aValue);
	private int GetProperty_OrigXSize() =>
		Implementation.GetProperty_OrigXSize();
	



	
	/// <summary>
	/// Original Height of OLE object
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int OrigYSize
	{
		get
		{
			return GetProperty_OrigYSize();
		}
		set
		{
			SetProperty_OrigYSize(value);
		}
	}
	private void SetProperty_OrigYSize(int aValue) =>
		Implementation.SetProperty_OrigYSize(aValue);
	private int GetProperty_OrigYSize() =>
		Implementation.GetProperty_OrigYSize();
	



	
	/// <summary>
	/// Width of OLE object
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int Width
	{
		get
		{
			return GetProperty_Width();
		}
		set
		{
			SetProperty_Width(value);
		}
	}
	private void SetProperty_Width(int aValue) =>
		Implementation.SetProperty_Width(aValue);
	private int GetProperty_Width() =>
		Implementation.GetProperty_Width();
	



	
	/// <summary>
	/// Height of OLE object
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int Height
	{
		get
		{
			return GetProperty_Height();
		}
		set
		{
			SetProperty_Height(value);
		}
	}
	private void SetProperty_Height(int aValue) =>
		Implementation.SetProperty_Height(aValue);
	private int GetProperty_Height() =>
		Implementation.GetProperty_Height();
	



	
	/// <summary>
	/// Embedded object meta-data BLOB in base 64.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public string DataBlob
	{
		#nullable disable
		get
		{
			return GetProperty_DataBlob();
		}
		set
		{
			SetProperty_DataBlob(value);
		}
		#nullable restore
	}
	/// <summary>
	/// The blob is a base-64 string as it is stored; null and empty values are passed through
	/// without being decoded or checked here.
	/// </summary>
	private string GetProperty_DataBlob() =>
		Implementation.GetProperty_DataBlob();
	private void SetProperty_DataBlob(string aNewValue) =>
		Implementation.SetProperty_DataBlob(aNewValue);
	
	/// <summary>
	/// Embedded object  in base 64.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public string OLEData
	{
		#nullable disable
		get
		{
			return GetProperty_OLEData();
		}
		set
		{
			SetProperty_OLEData(value);
		}
		#nullable restore
	}
	private string GetProperty_OLEData() =>
		Implementation.GetProperty_OLEData();
	private void SetProperty_OLEData(string aValue) =>
		Implementation.SetProperty_OLEData(aValue);
	



	
	/// <summary>
	/// Embedded  EMF representation of OLE object in base 64.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public string EMFData
	{
		#nullable disable
		get
		{
			return GetProperty_EMFData();
		}
		set
		{
			SetProperty_EMFData(value);
		}
		#nullable restore
	}
	private string GetProperty_EMFData() =>
		Implementation.GetProperty_EMFData();
	private void SetProperty_EMFData(string aValue) =>
		Implementation.SetProperty_EMFData(aValue);
	



	
	/// <summary>
	/// Passed through as a plain int; the wrapper neither computes nor checks this value against
	/// OLEData.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int OLEHash
	{
		get
		{
			return GetProperty_OLEHash();
		}
		set
		{
			SetProperty_OLEHash(value);
		}
	}
	private int GetProperty_OLEHash() =>
		Implementation.GetProperty_OLEHash();
	private void SetProperty_OLEHash(int aValue) =>
		Implementation.SetProperty_OLEHash(aValue);

    /// <inheritdoc cref="Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.CreateImplementation"/>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero makes the factory create a new native object instead of wrapping an existing
        // one.
        implementation = NativeImplementationFactory.Instance.CreateOLEMetaDataObjectImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    /// <summary>
    /// This function will paste content of the OLE object into the OLEMetaDataObject from the Clipboard.
    /// </summary>
    public bool PastFromClipboard()
    {
        // The bool result is the native call's own success flag; the wrapper does not throw when
        // it is false.
        return Implementation.PastFromClipboard();
    }

    /// <summary>
    /// This function will load file into our OLE object.
    /// </summary>
    public bool LoadFromFile(string aFileName)
    {
        // The file name reaches the native side unchanged; a missing or unreadable file shows up
        // only in the returned flag.
        return Implementation.LoadFromFile(aFileName);
    }
    
    /// <summary>
    /// This function will fill internal variables, such as DataBlob, from the WMF representation.
    /// </summary>
    public bool FillCashFromWMF()
    {
        return Implementation.FillCashFromWMF();
    }

    /// <summary>
    /// This function will start the OLE editor. 
    /// </summary>
    public bool ShowOLEEditor()
    {
        return Implementation.ShowOLEEditor();
    }

    /// <summary>
    /// This function will close the OLE editor.
    /// </summary>
    /// <param name="aNeedSave">True in case the data in Blob should be updated</param>
    public bool CloseOLEEditor(bool aNeedSave)
    {
        // Passing false closes the editor without writing its data back into the blob.
        return Implementation.CloseOLEEditor(aNeedSave);
    }

    /// <summary>
    /// Rebuilds the internal primitive cache.
    /// </summary>
    public void RebuildAfterUpdate()
    {
        Implementation.RebuildAfterUpdate();
    }

    /// <summary>
    /// Deletes all items in the internal primitive cache.
    /// </summary>
    public void ClearCachePrimitives()
    {
        Implementation.ClearCachePrimitives();
    }

    /// <summary>
    /// Adds a primitive item to the internal primitive cache.
    /// </summary>
    /// <param name="aPrimitive">Primitive object.</param>
    public void AddCachePrimitive(Primitive aPrimitive)
    {
        // A null primitive is passed on as null; it is not checked or filtered here.
        Implementation.AddCachePrimitive(aPrimitive?.Implementation);
    }




    internal MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation Implementation
    {
        get
        {
            // The cast requires that CreateImplementation, or whatever attached the
            // implementation, supplied this interface.
            return ((MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation)(implementation));
        }
    }


}
