using System;

using AD_IPC;
using PCBGeometry;

using AD_utils.Utils;
using Melnotro.Edp.Interfaces;

using AD_EDMSViolatoinKind = Rt_ComponentValidation.TFileLessViolationKinds;

using AD_Contrl;

using Melnotro.Edp.Classes;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Managed wrapper over a native footprint library; every member forwards to the native
	/// implementation.
	/// </summary>
	public class PCBComponentLibrary : BaseWrapper
	{
		/// <summary>
		/// Binds the library to a board and a file name at creation time; a null board is forwarded
		/// as null.
		/// </summary>
		public PCBComponentLibrary(Board aBoard, string aFileName) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aBoard?.Implementation, aFileName);
		}
		/// <summary>
		/// Creates the native object but runs no InitAfterCreation, so the board and file name stay
		/// at the native defaults until they are set.
		/// </summary>
		public PCBComponentLibrary() : base(false, false)
		{
			InvokeCreateImplementation();
		}
		/// <summary>
		/// Registers this wrapper on the native object so that lookups return this same managed
		/// instance.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreatePCBComponentLibraryImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		/// <summary>
		/// No native implementation is created; subclasses use this so that they can create their
		/// own implementation type instead.
		/// </summary>
		protected PCBComponentLibrary(bool dummy1, bool dummy2) : base(false, false) { }
		internal static PCBComponentLibrary CreateDefault() { return new PCBComponentLibrary(false, false); }
		#region Interface Properties (GetProperty/SetProperty)

		private LibComponent GetProperty_CurrentComponent()
		{
			// Maps the native current component back to its managed LibComponent wrapper.
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LibComponent>(Implementation.GetProperty_CurrentComponent());
		}

		/// <summary>
		/// A null value is forwarded as a null implementation.
		/// </summary>
		private void SetProperty_CurrentComponent(LibComponent aValue)
		{
			Implementation.SetProperty_CurrentComponent(aValue?.Implementation);
		}

		private string GetProperty_FileName()
		{
			return Implementation.GetProperty_FileName();
		}

		private void SetProperty_FileName(string aValue)
		{
			Implementation.SetProperty_FileName(aValue);
		}

		private bool GetProperty_IsSimpleDesignMode()
		{
			return Implementation.GetProperty_IsSimpleDesignMode();
		}

		private bool GetProperty_IsSingleComponentMode()
		{
			return Implementation.GetProperty_IsSingleComponentMode();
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

		private int GetProperty_LibraryID()
		{
			return Implementation.GetProperty_LibraryID();
		}

		private string GetProperty_VaultGUID()
		{
			return Implementation.GetProperty_VaultGUID();
		}

		private void SetProperty_VaultGUID(string aValue)
		{
			Implementation.SetProperty_VaultGUID(aValue);
		}

		private Board GetProperty_Board()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.Board>(Implementation.GetProperty_Board());
		}

		private void SetProperty_Board(Board value)
		{
			Implementation.SetProperty_Board(value?.Implementation);
		}

		/// <summary>
		/// The component list is a native container; each read re-resolves its wrapper.
		/// </summary>
		private Container GetProperty_ComponentList()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.Container>(Implementation.GetProperty_ComponentList());
		}

		private void SetProperty_ComponentList(Container value)
		{
			Implementation.SetProperty_ComponentList(value?.Implementation);
		}

		private string GetProperty_LastNewCompName()
		{
			return Implementation.GetProperty_LastNewCompName();
		}

		private void SetProperty_LastNewCompName(string value)
		{
			Implementation.SetProperty_LastNewCompName(value);
		}

		/// <summary>
		/// Raw native undo/redo handle; it is passed through and not owned by this wrapper.
		/// </summary>
		private IntPtr GetProperty_OriginalMasterUndoRedo()
		{
			return Implementation.GetProperty_OriginalMasterUndoRedo();
		}

		private void SetProperty_OriginalMasterUndoRedo(IntPtr value)
		{
			Implementation.SetProperty_OriginalMasterUndoRedo(value);
		}

		private string GetProperty_FolderGUID()
		{
			return Implementation.GetProperty_FolderGUID();
		}

		private void SetProperty_FolderGUID(string value)
		{
			Implementation.SetProperty_FolderGUID(value);
		}

		private string GetProperty_LifeCycleDefinitionGUID()
		{
			return Implementation.GetProperty_LifeCycleDefinitionGUID();
		}

		private void SetProperty_LifeCycleDefinitionGUID(string value)
		{
			Implementation.SetProperty_LifeCycleDefinitionGUID(value);
		}

		private string GetProperty_RevisionNamingSchemeGUID()
		{
			return Implementation.GetProperty_RevisionNamingSchemeGUID();
		}

		private void SetProperty_RevisionNamingSchemeGUID(string value)
		{
			Implementation.SetProperty_RevisionNamingSchemeGUID(value);
		}

		private string GetProperty_VaultName()
		{
			return Implementation.GetProperty_VaultName();
		}

		private void SetProperty_VaultName(string value)
		{
			Implementation.SetProperty_VaultName(value);
		}

		private string GetProperty_GridNGuides()
		{
			return Implementation.GetProperty_GridNGuides();
		}

		private void SetProperty_GridNGuides(string value)
		{
			Implementation.SetProperty_GridNGuides(value);
		}

		/// <summary>
		/// Raw native handle, not owned here.
		/// </summary>
		private IntPtr GetProperty_PadViaLibrary()
		{
			return Implementation.GetProperty_PadViaLibrary();
		}

		private void SetProperty_PadViaLibrary(IntPtr value)
		{
			Implementation.SetProperty_PadViaLibrary(value);
		}

		#endregion

		#region Pseudo API Members
		/// <summary>
		///     <para>The PCB that this library is viewed against.</para>
		/// </summary>
		/// <value>The PCB that this library is viewed against.</value>
		public Board Board
		{ 
			get { return GetProperty_Board(); }
			set { SetProperty_Board(value); }
		}
		/// <summary>
		///     <para>Gets the list of footprints in the library.</para>
		/// </summary>
		/// <value>Gets the list of footprints in the library.</value>
		public Container ComponentList
		{ 
			get { return GetProperty_ComponentList(); }
			set { SetProperty_ComponentList(value); }
		}
		/// <summary>
		///     <para>Gets the generated name of the last new component in the library.</para>
		/// </summary>
		/// <value>Gets the generated name of the last new component in the library.</value>
		public string LastNewCompName
		{ 
			get { return GetProperty_LastNewCompName(); }
			set { SetProperty_LastNewCompName(value); }
		}
		/// <summary>
		///     <para>Gets an object that provides the components level, using the TUndoRedo function.</para>
		/// </summary>
		/// <value>Gets an object that provides the components level, using the TUndoRedo function.</value>
		public IntPtr OriginalMasterUndoRedo
		{ 
			get { return GetProperty_OriginalMasterUndoRedo(); }
			set { SetProperty_OriginalMasterUndoRedo(value); }
		}
		/// <summary>
		///     <para>Gets the workspace folder GUID of the component library document.</para>
		/// </summary>
		/// <value>Gets the workspace folder GUID of the component library document.</value>
		public string FolderGUID
		{ 
			get { return GetProperty_FolderGUID(); }
			set { SetProperty_FolderGUID(value); }
		}
		/// <summary>
		///     <para>Gets the definition GUID of the life cycle associated with this component library.</para>
		/// </summary>
		/// <value>Gets the definition GUID of the life cycle associated with this component library.</value>
		public string LifeCycleDefinitionGUID
		{ 
			get { return GetProperty_LifeCycleDefinitionGUID(); }
			set { SetProperty_LifeCycleDefinitionGUID(value); }
		}
		/// <summary>
		///     <para>Gets the definition GUID of the revision naming scheme associated with this component library.</para>
		/// </summary>
		/// <value>Gets the definition GUID of the revision naming scheme associated with this component library.</value>
		public string RevisionNamingSchemeGUID
		{ 
			get { return GetProperty_RevisionNamingSchemeGUID(); }
			set { SetProperty_RevisionNamingSchemeGUID(value); }
		}
		/// <summary>
		///     <para>Gets the name of EDIS Vault associated with this component library.</para>
		/// </summary>
		/// <value>Gets the name of EDIS Vault associated with this component library.</value>
		public string VaultName
		{ 
			get { return GetProperty_VaultName(); }
			set { SetProperty_VaultName(value); }
		}
		/// <summary>
		///     <para>Gets the collection of grid definitions and guides specific to this library document.</para>
		/// </summary>
		/// <value>Gets the collection of grid definitions and guides specific to this library document.</value>
		public string GridNGuides
		{ 
			get { return GetProperty_GridNGuides(); }
			set { SetProperty_GridNGuides(value); }
		}
		/// <summary>
		///     <para>Gets the Pad/Via Library for the library.</para>
		/// </summary>
		/// <value>Gets the Pad/Via Library for the library.</value>
		public IntPtr PadViaLibrary
		{ 
			get { return GetProperty_PadViaLibrary(); }
			set { SetProperty_PadViaLibrary(value); }
		}
		/// <summary>
		///     <para>Gets/sets the vault ID GUID associated with this component library.</para>
		/// </summary>
		/// <value>Gets/sets the vault ID GUID associated with this component library.</value>
		public string VaultGUID
		{ 
			get { return GetProperty_VaultGUID(); }
			set { SetProperty_VaultGUID(value); }
		}
		/// <summary>
		///     <para>Gets the ID for this PCB component library.</para>
		/// </summary>
		/// <value>Gets the ID for this PCB component library.</value>
		public int LibraryID
		{ 
			// Read-only; the native side assigns the ID.
			get { return GetProperty_LibraryID(); }
		}
		/// <summary>
		///     <para>The file name associated with the library, if one exists.</para>
		/// </summary>
		/// <value>The file name associated with the library, if one exists.</value>
		public string FileName
		{ 
			get { return GetProperty_FileName(); }
			set { SetProperty_FileName(value); }
		}
		/// <summary>
		///     <para>Gets the flag that shows whether a component is being edited independently.</para>
		/// </summary>
		/// <value>Gets the flag that shows whether a component is being edited independently.</value>
		public bool IsSingleComponentMode
		{ 
			// Read-only mode flags; the native side decides them.
			get { return GetProperty_IsSingleComponentMode(); }
		}
		/// <summary>
		///     <para>Gets simple design mode for this library document. Simple design mode means that no primitives can be updated back to master primitives.</para>
		/// </summary>
		/// <value>Gets simple design mode for this library document. Simple design mode means that no primitives can be updated back to master primitives.</value>
		public bool IsSimpleDesignMode
		{ 
			get { return GetProperty_IsSimpleDesignMode(); }
		}
		/// <summary>
		///     <para>The current component in the library.</para>
		/// </summary>
		/// <value>The current component in the library.</value>
		public LibComponent CurrentComponent
		{ 
			get { return GetProperty_CurrentComponent(); }
			set { SetProperty_CurrentComponent(value); }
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
		/// <summary>
		///     <para>Gets the set of layers on which the primitives in this component exist.</para>
		/// </summary>
		/// <value>Gets the set of layers on which the primitives in this component exist.</value>
		public RT_PCB.ILayersMap LayersMap
		{ 
			get { return GetProperty_LayersMap(); }
			set { SetProperty_LayersMap(value); }
		}
		#endregion

		#region Constructor/Destructor
		// none
		#endregion

		#region Special Members
		// none
		#endregion

		#region Methods

		public bool RegisterComponent(LibComponent component)
		{
			// RegisterComponent and DeRegisterComponent forward null as null and return the native
			// success flag.
			return Implementation.RegisterComponent(component?.Implementation);
		}

		public bool DeRegisterComponent(LibComponent component)
		{
			return Implementation.DeRegisterComponent(component?.Implementation);
		}

		/// <summary>
		/// The native side decides how a name clash is resolved and returns the unique name.
		/// </summary>
		public string GetUniqueCompName(string aTestCompName)
		{
			return Implementation.GetUniqueCompName(aTestCompName);
		}

		public LibComponent CreateNewComponent()
		{
			// Returns the managed wrapper for the new native component; the native call decides
			// whether it is registered in ComponentList.
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LibComponent>(Implementation.CreateNewComponent());
		}

		public void RemoveComponent(LibComponent aComponent)
		{
			Implementation.RemoveComponent(aComponent?.Implementation);
		}

		public LibComponent GetComponentByName(string compName)
		{
			// Lookup is done natively; the result is whatever the native lookup returns wrapped,
			// or null if GetManagedWrapper yields null for a null handle.
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LibComponent>(Implementation.GetComponentByName(compName));
		}

		public bool SetBoardToComponentByName(string aCompName)
		{
			return Implementation.SetBoardToComponentByName(aCompName);
		}

		public void Navigate_FirstComponent()
		{
			Implementation.Navigate_FirstComponent();
		}

		public void Navigate_Component(string componentName)
		{
			Implementation.Navigate_Component(componentName);
		}

		/// <summary>
		/// Coordinates are integers in the engine's internal units and are forwarded unchanged.
		/// </summary>
		public void SetCurrentComponentReference(int aX, int aY)
		{
			Implementation.SetCurrentComponentReference(aX, aY);
		}

		/// <summary>
		/// Writes one file per component into the directory; the two flags control overwriting
		/// existing files and removing bad characters from names.
		/// </summary>
		public void SplitIntoComponents(string aOutputDirectoryPath, bool aOverwriteExistingFile, bool aRemoveBadCharactersFromName)
		{
			Implementation.SplitIntoComponents(aOutputDirectoryPath, aOverwriteExistingFile, aRemoveBadCharactersFromName);
		}

		public void ClearAllCompGuidesNGrids()
		{
			Implementation.ClearAllCompGuidesNGrids();
		}

		public LibComponent AddComponent(string name)
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LibComponent>(Implementation.AddComponent(name));
		}

		/// <summary>
		/// The SetState_/GetState_ members are a separate native entry set alongside
		/// CreateNewComponent, RemoveComponent and GetComponentByName; the wrapper forwards them
		/// the same way.
		/// </summary>
		public LibComponent SetState_CreateNewComponent()
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LibComponent>(Implementation.SetState_CreateNewComponent());
		}

		public void SetState_RemoveComponent(LibComponent component)
		{
			Implementation.SetState_RemoveComponent(component?.Implementation);
		}

		public LibComponent GetState_ComponentByName(string compName)
		{
			return Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.GetManagedWrapper<Melnotro.Pcb.DataModel.Wrappers.LibComponent>(Implementation.GetState_ComponentByName(compName));
		}

		public bool SetState_BoardToComponent(LibComponent libComponent)
		{
			return Implementation.SetState_BoardToComponent(libComponent?.Implementation);
		}

		public bool SetState_BoardToComponentByName(string compName)
		{
			return Implementation.SetState_BoardToComponentByName(compName);
		}

		public void Import_FromParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Import_FromParameters(parameters);
		}

		public void Export_ToParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Export_ToParameters(parameters);
		}

		/// <summary>
		/// The Version3 pair is a separate native format path from Import_FromParameters and
		/// Export_ToParameters; only the export reports success.
		/// </summary>
		public void Import_FromParameters_Version3(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Import_FromParameters_Version3(parameters);
		}

		public bool Export_ToParameters_Version3(RT_ParameterList.IParameterList parameters)
		{
			return Implementation.Export_ToParameters_Version3(parameters);
		}

		public void ImportVaultInformation_FromParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.ImportVaultInformation_FromParameters(parameters);
		}

		public void ExportVaultInformation_ToParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.ExportVaultInformation_ToParameters(parameters);
		}

		public void UpdateOwnerBoard()
		{
			Implementation.UpdateOwnerBoard();
		}

		public void UpdateVaultNameFromVaultGUID()
		{
			Implementation.UpdateVaultNameFromVaultGUID();
		}

		/// <summary>
		/// On failure the native side may fill errorMsg through the ref argument; the return value
		/// gives success.
		/// </summary>
		public bool LinkDocumentToReleaseVault(RT_ParameterList.IParameterList parameters, ref string errorMsg)
		{
			return Implementation.LinkDocumentToReleaseVault(parameters, ref errorMsg);
		}

		/// <summary>
		/// Reports errors the same way through errorMsg.
		/// </summary>
		public bool ReleaseDocument(RT_ParameterList.IParameterList parameters, ref string errorMsg)
		{
			return Implementation.ReleaseDocument(parameters, ref errorMsg);
		}

		public void Clear()
		{
			Implementation.Clear();
		}

		public bool HasServerDocument()
		{
			return Implementation.HasServerDocument();
		}

		public void Validate(Rt_ComponentValidation.TFileLessViolationKinds aViolationKinds, object aResult)
		{
			Implementation.Validate(aViolationKinds, aResult);
		}

		/// <summary>
		/// SaveStateLayersAndPairs stores the layer state natively, and RestoreStateLayersAndPairs
		/// reads back that stored state, so a save must come before a restore.
		/// </summary>
		public void SaveStateLayersAndPairs()
		{
			Implementation.SaveStateLayersAndPairs();
		}

		public void RestoreStateLayersAndPairs()
		{
			Implementation.RestoreStateLayersAndPairs();
		}

		public void SynchronizeLayerKinds()
		{
			Implementation.SynchronizeLayerKinds();
		}

		public bool SaveComponentWithLibrary(string componentName, string fileName)
		{
			return Implementation.SaveComponentWithLibrary(componentName, fileName);
		}

		public bool SaveEmptyLibrary(string fileName)
		{
			return Implementation.SaveEmptyLibrary(fileName);
		}

        #endregion

		/// <summary>
		/// Hard cast of the shared field; it is null on a wrapper built by CreateDefault.
		/// </summary>
		internal Complib_intf.IPCBComponentLibraryImplementation Implementation
		{
			get { return (Complib_intf.IPCBComponentLibraryImplementation)implementation; }
		}
    }



	/// <summary>
	/// Library variant with its own native implementation type, kept separate from the
	/// server-document-backed library.
	/// </summary>
	public class PCBComponentLibraryNoServerDocument : PCBComponentLibrary
	{
		/// <summary>
		/// Uses the protected base constructor so the base creates no implementation; this class
		/// creates its own below.
		/// </summary>
		public PCBComponentLibraryNoServerDocument(string aFileName) : base(false, false)
		{
			InvokeCreateImplementation();
			// File-name-only initialisation with no board.
			Implementation.InitAfterCreation_IPCBComponentLibraryNoServerDocumentImplementation(aFileName);
		}
		public PCBComponentLibraryNoServerDocument(Board aBoard, string aFileName) : base(false, false)
		{
			InvokeCreateImplementation();
			// Calls InitAfterCreation through this class's implementation property, with the same
			// board-and-file arguments as the base constructor.
			Implementation.InitAfterCreation(aBoard?.Implementation, aFileName);
		}
		public PCBComponentLibraryNoServerDocument() : base(false, false)
		{
			InvokeCreateImplementation();
		}
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Overrides the factory call so the shared field holds the no-server-document
			// implementation.
			implementation = NativeImplementationFactory.Instance.CreatePCBComponentLibraryNoServerDocumentImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		protected PCBComponentLibraryNoServerDocument(bool dummy1, bool dummy2) : base(false, false) { }
		internal static PCBComponentLibraryNoServerDocument CreateDefault() { return new PCBComponentLibraryNoServerDocument(false, false); }
        #region Interface Properties (GetProperty/SetProperty)
        #endregion

        #region Pseudo API Members
        #endregion

        #region Constructor/Destructor
        // none
        #endregion

        #region Special Members
        // none
        #endregion

        #region Methods
        #endregion

        #region Operating System
        // none
        #endregion

        internal Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation Implementation
		{
			// Hides the base Implementation property. Callers typed as PCBComponentLibrary still
			// get the base cast, which works only if this implementation also implements the base
			// interface.
			get { return (Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation)implementation; }
		}
	}
}
