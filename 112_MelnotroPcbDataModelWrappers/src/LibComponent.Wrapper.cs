using System;

using AD_IPC;
using PCBGeometry;

using AD_utils.Utils;

using Melnotro.Edp.Interfaces;

using Ddi.DdiHelpers;


using AD_Contrl;
using Melnotro.Dxp.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Managed wrapper over a native footprint implementation; every member forwards to
	/// Implementation, so behaviour on null, empty or out-of-range input is whatever the native
	/// side does.
	/// </summary>
	public class LibComponent : Group
	{
		/// <summary>
		/// Passes false, false to the base so it does not build the implementation itself; each
		/// constructor here creates it and then runs exactly one InitAfterCreation variant.
		/// </summary>
		public LibComponent() : base(false, false)
		{
			// Must run before Implementation is touched, because Implementation only casts the
			// field that CreateImplementation fills.
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_ILibComponentImplementation();
		}
		/// <summary>
		/// A null owner library is passed on as null rather than rejected here.
		/// </summary>
		public LibComponent(PCBComponentLibrary aOwnerLib) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation_ILibComponentImplementation(aOwnerLib?.Implementation);
		}
		/// <summary>
		/// Wraps an existing data-model primitive instead of starting an empty footprint.
		/// </summary>
		public LibComponent(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}
		/// <summary>
		/// Creates the native object and registers this instance as its managed wrapper, so later
		/// GetManagedWrapper calls on the same native object can hand back this instance.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateLibComponentImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		/// <summary>
		/// Builds the wrapper with no native implementation; the flags only select this overload.
		/// Implementation stays null until something assigns the field.
		/// </summary>
		protected LibComponent(bool dummy1, bool dummy2) : base(false, false) { }
		/// <summary>
		/// Used where a wrapper shell is needed before a native object exists; calling members on
		/// it before the field is set fails with a null reference.
		/// </summary>
		internal static LibComponent CreateDefault() { return new LibComponent(false, false); }
		#region Interface Properties (GetProperty/SetProperty)

		private double GetProperty_Area()
		{
			return Implementation.GetProperty_Area();
		}

		private void SetProperty_Area(double aValue)
		{
			Implementation.SetProperty_Area(aValue);
		}

		/// <summary>
		/// The storage objects are native-owned; each read maps the native handle back to its
		/// managed wrapper instead of caching one here.
		/// </summary>
		private DimensionsStorage GetProperty_Dimensions()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.DimensionsStorage>(Implementation.GetProperty_Dimensions());
		}

		private SmartUnionsStorage GetProperty_SmartUnions()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.SmartUnionsStorage>(Implementation.GetProperty_SmartUnions());
		}

		private RT_PCB.IMechanicalLayerKindMap GetProperty_LayerKindMap()
		{
			return Implementation.GetProperty_LayerKindMap();
		}

		private void SetProperty_LayerKindMap(RT_PCB.IMechanicalLayerKindMap aValue)
		{
			Implementation.SetProperty_LayerKindMap(aValue);
		}

		private RT_PCB.ILayersMap GetProperty_LayersMap()
		{
			return Implementation.GetProperty_LayersMap();
		}

		private void SetProperty_LayersMap(RT_PCB.ILayersMap aValue)
		{
			Implementation.SetProperty_LayersMap(aValue);
		}

		private string GetProperty_Pattern()
		{
			return Implementation.GetProperty_Pattern();
		}

		private void SetProperty_Pattern(string aValue)
		{
			Implementation.SetProperty_Pattern(aValue);
		}

		private DiePadBondInfo GetProperty_DiePadBondInfo()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.DiePadBondInfo>(Implementation.GetProperty_DiePadBondInfo());
		}

		/// <summary>
		/// Null clears the bond info on the native side, since a null wrapper becomes a null
		/// implementation.
		/// </summary>
		private void SetProperty_DiePadBondInfo(DiePadBondInfo aValue)
		{
			Implementation.SetProperty_DiePadBondInfo(aValue?.Implementation);
		}

		private PCBComponentLibrary GetProperty_OwnerLib()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.PCBComponentLibrary>(Implementation.GetProperty_OwnerLib());
		}

		/// <summary>
		/// Null detaches the footprint from its library in the same way.
		/// </summary>
		private void SetProperty_OwnerLib(PCBComponentLibrary value)
		{
			Implementation.SetProperty_OwnerLib(value?.Implementation);
		}

		private int GetProperty_Height()
		{
			return Implementation.GetProperty_Height();
		}

		private void SetProperty_Height(int value)
		{
			Implementation.SetProperty_Height(value);
		}

		private string GetProperty_Description()
		{
			return Implementation.GetProperty_Description();
		}

		private void SetProperty_Description(string value)
		{
			Implementation.SetProperty_Description(value);
		}

		/// <summary>
		/// Raw native handle; it is passed through untouched, and the wrapper does not own or free
		/// it.
		/// </summary>
		private IntPtr GetProperty_ComponentUndoRedo()
		{
			return Implementation.GetProperty_ComponentUndoRedo();
		}

		private void SetProperty_ComponentUndoRedo(IntPtr value)
		{
			Implementation.SetProperty_ComponentUndoRedo(value);
		}

		private bool GetProperty_InAutoSave()
		{
			return Implementation.GetProperty_InAutoSave();
		}

		private void SetProperty_InAutoSave(bool value)
		{
			Implementation.SetProperty_InAutoSave(value);
		}

		private string GetProperty_GridNGuides()
		{
			return Implementation.GetProperty_GridNGuides();
		}

		private void SetProperty_GridNGuides(string value)
		{
			Implementation.SetProperty_GridNGuides(value);
		}

		private string GetProperty_ItemGUID()
		{
			return Implementation.GetProperty_ItemGUID();
		}

		private void SetProperty_ItemGUID(string value)
		{
			Implementation.SetProperty_ItemGUID(value);
		}

		private string GetProperty_RevisionGUID()
		{
			return Implementation.GetProperty_RevisionGUID();
		}

		private void SetProperty_RevisionGUID(string value)
		{
			Implementation.SetProperty_RevisionGUID(value);
		}

		private RT_Workspace.TComponentKind GetProperty_ComponentKind()
		{
			return Implementation.GetProperty_ComponentKind();
		}

		private void SetProperty_ComponentKind(RT_Workspace.TComponentKind value)
		{
			Implementation.SetProperty_ComponentKind(value);
		}

		/// <summary>
		/// Also a raw native handle that the wrapper does not own.
		/// </summary>
		private IntPtr GetProperty_PadViaLibrary()
		{
			return Implementation.GetProperty_PadViaLibrary();
		}

		private void SetProperty_PadViaLibrary(IntPtr value)
		{
			Implementation.SetProperty_PadViaLibrary(value);
		}

		private RT_PCB.ILayersMap GetProperty_FLayersMap()
		{
			return Implementation.GetProperty_FLayersMap();
		}

		private void SetProperty_FLayersMap(RT_PCB.ILayersMap value)
		{
			Implementation.SetProperty_FLayersMap(value);
		}

		private bool GetProperty_InTransferAllPrimitives()
		{
			return Implementation.GetProperty_InTransferAllPrimitives();
		}

		private void SetProperty_InTransferAllPrimitives(bool value)
		{
			Implementation.SetProperty_InTransferAllPrimitives(value);
		}

		/// <summary>
		/// Paired with a getter that reads the ordinary UniqueID, so only the write path differs.
		/// </summary>
		private void SetProperty_UniqueIDDirect(string aValue)
		{
			Implementation.SetProperty_UniqueIDDirect(aValue);
		}

		/// <summary>
		/// Direct setter; the matching getter below reads the same Pattern as the normal property.
		/// </summary>
		private void SetProperty_PatternDirect(string aValue)
		{
			Implementation.SetProperty_PatternDirect(aValue);
		}

		#endregion

		#region Pseudo API Members
		/// <summary>
		///     <para>Gets the parent component library of this component.</para>
		/// </summary>
		/// <value>Gets the parent component library of this component.</value>
		public PCBComponentLibrary OwnerLib
		{ 
			get { return GetProperty_OwnerLib(); }
			set { SetProperty_OwnerLib(value); }
		}
		/// <summary>
		///     <para>Gets the height of this footprint.</para>
		/// </summary>
		/// <value>Gets the height of this footprint.</value>
		public int Height
		{ 
			get { return GetProperty_Height(); } 
			set { SetProperty_Height(value); }
		}
		/// <summary>
		///     <para>Gets the textual description of the library component.</para>
		/// </summary>
		/// <value>Gets the textual description of the library component.</value>
		public string Description
		{ 
			get { return GetProperty_Description(); } 
			set { SetProperty_Description(value); }
		}
		/// <summary>
		///     <para>Gets an object that provides the component&apos;s level, using the &lt;a href=&quot;?topic=API_TUndoRedo&quot;&gt;TUndoRedo&lt;/a&gt; function.</para>
		/// </summary>
		/// <value>Gets an object that provides the component&apos;s level, using the &lt;a href=&quot;?topic=API_TUndoRedo&quot;&gt;TUndoRedo&lt;/a&gt; function.</value>
		public IntPtr ComponentUndoRedo
		{ 
			get { return GetProperty_ComponentUndoRedo(); } 
			set { SetProperty_ComponentUndoRedo(value); }
		}
		/// <summary>
		///     <para>Gets a Boolean value that indicates if this library component is being auto-saved regularly. This allows you to check if the component is currently being edited.</para>
		/// </summary>
		/// <value>Gets a Boolean value that indicates if this library component is being auto-saved regularly. This allows you to check if the component is currently being edited.</value>
		public bool InAutoSave
		{ 
			get { return GetProperty_InAutoSave(); } 
			set { SetProperty_InAutoSave(value); }
		}
		/// <summary>
		///     <para>Gets the collection of grid definitions and guides specific to this library component.</para>
		/// </summary>
		/// <value>Gets the collection of grid definitions and guides specific to this library component.</value>
		public string GridNGuides
		{ 
			get { return GetProperty_GridNGuides(); } 
			set { SetProperty_GridNGuides(value); }
		}
		/// <summary>
		///     <para>Gets the unique 32-character string item identifier of the component.</para>
		/// </summary>
		/// <value>Gets the unique 32-character string item identifier of the component.</value>
		public string ItemGUID
		{ 
			get { return GetProperty_ItemGUID(); } 
			set { SetProperty_ItemGUID(value); }
		}
		/// <summary>
		///     <para>Gets the unique 32-character string revision identifier of the component.</para>
		/// </summary>
		/// <value>Gets the unique 32-character string revision identifier of the component.</value>
		public string RevisionGUID
		{ 
			get { return GetProperty_RevisionGUID(); } 
			set { SetProperty_RevisionGUID(value); }
		}
		/// <summary>
		///     <para>Indicates the kind of library component.</para>
		/// </summary>
		/// <value>Indicates the kind of library component.</value>
		public RT_Workspace.TComponentKind ComponentKind
		{ 
			get { return GetProperty_ComponentKind(); } 
			set { SetProperty_ComponentKind(value); }
		}
		/// <summary>
		///     <para>Gets the pad/via library of this component, usually for use in another component based on it, (such as a BGA).</para>
		/// </summary>
		/// <value>Gets the pad/via library of this component, usually for use in another component based on it, (such as a BGA).</value>
		public IntPtr PadViaLibrary
		{ 
			get { return GetProperty_PadViaLibrary(); } 
			set { SetProperty_PadViaLibrary(value); }
		}
		/// <summary>
		///     <para>Gets an object containing the layer names and numbers shown in the PCB editor&apos;s layer stack manager dialog.</para>
		/// </summary>
		/// <value>Gets an object containing the layer names and numbers shown in the PCB editor&apos;s layer stack manager dialog.</value>
		public RT_PCB.ILayersMap FLayersMap
		{ 
			get { return GetProperty_FLayersMap(); } 
			set { SetProperty_FLayersMap(value); }
		}
		/// <summary>
		///     <para>Shows if the library component is in the process of having all of its primitives transferred to the current board.</para>
		/// </summary>
		/// <value>Shows if the library component is in the process of having all of its primitives transferred to the current board.</value>
		public bool InTransferAllPrimitives
		{ 
			get { return GetProperty_InTransferAllPrimitives(); } 
			set { SetProperty_InTransferAllPrimitives(value); }
		}
		/// <summary>
		///     <para>Gets the layers in a mechanical layer pair and their &lt;a href=&quot;?topic=API_LayerKindMap&quot;&gt;layer mapping&lt;/a&gt;.</para>
		/// </summary>
		/// <value>Gets the layers in a mechanical layer pair and their &lt;a href=&quot;?topic=API_LayerKindMap&quot;&gt;layer mapping&lt;/a&gt;.</value>
		public RT_PCB.IMechanicalLayerKindMap LayerKindMap
		{ 
			get { return GetProperty_LayerKindMap(); } 
			set { SetProperty_LayerKindMap(value); }
		}
		public string Pattern
		{ 
			get { return GetProperty_Pattern(); } 
			set { SetProperty_Pattern(value); }
		}
		/// <summary>
		/// Reads return the same value as Pattern; only writes go through the direct native setter.
		/// </summary>
		public string PatternDirect
		{ 
			get { return GetProperty_Pattern(); } 
			set { SetProperty_PatternDirect(value); }
		}
		public double Area
		{ 
			get { return GetProperty_Area(); } 
			set { SetProperty_Area(value); }
		}
		/// <summary>
		///     <para>Gets the set of layers on which the primitives in this component exist.</para>
		/// </summary>
		/// <value>Gets the set of layers on which the primitives in this component exist.</value>
		public RT_PCB.ILayersMap LayersMap
		{ 
			get { return GetProperty_LayersMap(); } 
			set { SetProperty_LayersMap(value); }
		}
		public DimensionsStorage Dimensions
		{ 
			get { return GetProperty_Dimensions(); } 
		}
		public SmartUnionsStorage SmartUnions
		{ 
			get { return GetProperty_SmartUnions(); } 
		}
		/// <summary>
		///     <para>The bond information when the component is a driver, such as a BGA, which bonds an IC&apos;s pads to the board.</para>
		/// </summary>
		/// <value>The bond information when the component is a driver, such as a BGA, which bonds an IC&apos;s pads to the board.</value>
		public DiePadBondInfo DiePadBondInfo
		{ 
			get { return GetProperty_DiePadBondInfo(); } 
			set { SetProperty_DiePadBondInfo(value); }
		}
		/// <summary>
		/// Reads use the inherited UniqueID getter; writes go through the direct native setter.
		/// </summary>
		public string UniqueIDDirect
		{ 
			get { return GetProperty_UniqueID(); } 
			set { SetProperty_UniqueIDDirect(value); }
		}
		#endregion

		#region Constructor/Destructor
		// none
		#endregion

		#region Special Members

		protected string Name()
		{
			return Implementation.Name();
		}

		protected bool GetEnabledForRelease()
		{
			return Implementation.GetEnabledForRelease();
		}

		protected void SetEnabledForRelease(bool value)
		{
			Implementation.SetEnabledForRelease(value);
		}

		protected string GetExistingItemGUID()
		{
			return Implementation.GetExistingItemGUID();
		}

		protected void SetExistingItemGUID(string value)
		{
			Implementation.SetExistingItemGUID(value);
		}

		protected string GetExistingRevisionGUID()
		{
			return Implementation.GetExistingRevisionGUID();
		}

		protected void SetExistingRevisionGUID(string value)
		{
			Implementation.SetExistingRevisionGUID(value);
		}

		protected string GetContentTypeGUID()
		{
			return Implementation.GetContentTypeGUID();
		}

		protected bool NeedsReleasedFolder()
		{
			return Implementation.NeedsReleasedFolder();
		}

		/// <summary>
		/// The Prepare* members and the release-related getters and setters are protected hooks for
		/// release code in subclasses; they add no checks of their own.
		/// </summary>
		protected Rt_EDMS.IULB_Item PrepareItem()
		{
			return Implementation.PrepareItem();
		}

		protected Rt_EDMS.IULB_ItemRevision PrepareItemRevision()
		{
			return Implementation.PrepareItemRevision();
		}

		protected object PrepareItemRevisionLinks()
		{
			return Implementation.PrepareItemRevisionLinks();
		}

		protected string PrepareMessage()
		{
			return Implementation.PrepareMessage();
		}

		protected void PrepareReleasedFolder(string folderPath)
		{
			Implementation.PrepareReleasedFolder(folderPath);
		}

		#endregion

		#region Methods

		/// <summary>
		/// The result comes straight from the native side.
		/// </summary>
		public bool CanRelease()
		{
			return Implementation.CanRelease();
		}

		/// <summary>
		/// TransferAllPrimitivesOntoBoard and TransferAllPrimitivesBackFromBoard are a pair;
		/// InTransferAllPrimitives reports whether a transfer is in progress.
		/// </summary>
		public void TransferAllPrimitivesBackFromBoard()
		{
			Implementation.TransferAllPrimitivesBackFromBoard();
		}

		public void TransferAllPrimitivesOntoBoard()
		{
			Implementation.TransferAllPrimitivesOntoBoard();
		}

		/// <summary>
		/// Takes a virtual file system address rather than a plain path; the string is passed on
		/// unchanged.
		/// </summary>
		public void SaveToFile(string vFSAddress)
		{
			Implementation.SaveToFile(vFSAddress);
		}

		public bool ClearAllGridsNGuides()
		{
			return Implementation.ClearAllGridsNGuides();
		}

		/// <summary>
		/// aSaveAsPart is forwarded to the native saver, and the bool it returns reports the
		/// outcome.
		/// </summary>
		public bool SaveModelToFile(string aFileName, bool aSaveAsPart)
		{
			return Implementation.SaveModelToFile(aFileName, aSaveAsPart);
		}

		public void UpdateDiePads()
		{
			Implementation.UpdateDiePads();
		}
		#endregion

		#region Operating System
		// none
		#endregion

		internal Complib_intf.ILibComponentImplementation Implementation
		{
			// Hard cast of the shared base field; it throws if the field holds another
			// implementation type, and yields null on a wrapper built through CreateDefault.
			get { return (Complib_intf.ILibComponentImplementation)implementation; }
		}
	}
}
