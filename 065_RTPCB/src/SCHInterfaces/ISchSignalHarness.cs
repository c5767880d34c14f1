using System.Runtime.InteropServices;

namespace SCHInterfaces
{
	/// <summary>
	/// Signal harness.
	/// <para>
	/// <b>Access:</b> Public.
	/// </para>
	/// </summary>
	[Guid("72AD78E7-EBCC-45AE-A21D-5AA9D48A1AE5")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISchSignalHarness : ISchBus, IWire, IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer
	{
		#region ISchBase Members

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_GeneralField(ushort argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_GeneralField2(ushort argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_LongGeneralField(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_LongGeneralField2(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)]IGraphicalObject argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// Get/Set Text.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);

		/// <summary>
		/// Get/Set TextForFindReplace.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_TextForFindReplace([MarshalAs(UnmanagedType.BStr), In] string argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IndexInSheetForSave(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_OwnerIndexForSave(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IndexAtDeletion(int argValue);

		/// <summary>
		/// Set UniqueId.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argS);

		/// <summary>
		/// Set UniqueIdInReuseBlock.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)]string argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		Rt_Schematic.TObjectId GetState_ObjectId();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_Original();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_Container();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_OriginalContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_TopMostContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_OriginalTopMostContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsInContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ISchParameter GetState_ParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_ParameterCount();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ParameterString();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		ushort GetState_GeneralField();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		ushort GetState_GeneralField2();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_LongGeneralField();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_LongGeneralField2();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGraphicalObject GetState_GraphicalObjectField();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsAccessible();

		/// <summary>
		/// Get/Set Text.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Text();

		/// <summary>
		/// Get/Set TextForFindReplace.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_TextForFindReplace();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_IndexInSheetForSave();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_OwnerIndexForSave();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_OwnerIndexForSaveAdditionalList();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_IndexAtDeletion();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGraphicalObject GetState_GraphicalContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IgnoreOnLoad();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEditable();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// Get UniqueId.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_UniqueId();

		/// <summary>
		/// Get UniqueIdInReuseBlock.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_UniqueIdInReuseBlock();

		/// <summary>
		/// Get Handle.
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsSchematicBlockObject();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer I_Replicate_SetOriginal();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer I_Replicate_ForgetOriginal();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IBasicContainer I_Replicate_TransferOriginal();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void I_RestoreFromCopy([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argCopyContainer);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void I_CopyTo_ForgetOriginal([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void I_CopyTo_KeepOriginal([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int I_IndexOfObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void AddContainedObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void RemoveContainedObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void InsertObjectAt([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject, int argi);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void RestoreOriginal();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsContainedIn([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ContainsAsFieldObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void DeleteAll();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void FreeAllContainedObjects();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);

		#endregion

		#region IRT_SchObject Members

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)]bool argIsNewObject, [MarshalAs(UnmanagedType.I1)]bool argByDataObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ISchParameter AddParameter();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, [MarshalAs(UnmanagedType.BStr), In] string argName, [MarshalAs(UnmanagedType.BStr), In] string argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void RemoveParameter([MarshalAs(UnmanagedType.Interface), In] ISchParameter argParameter);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Import_FromUser();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Import_FromUser_ReadOnly();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void PreProcess_Import_FromUser();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void PostProcess_Import_FromUser();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_IdentifierString();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptionString();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void IncrementString([MarshalAs(UnmanagedType.BStr), In] string argIncStringA, [MarshalAs(UnmanagedType.BStr), In] string argIncStringB, [MarshalAs(UnmanagedType.I1)]bool argRemoveLeadingZero);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ResetUniqueIds();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int ObjectsCount();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int ObjectsCount_AllLevels();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveObjectToIndex([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject, int argIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveObjectToEnd([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveObjectToBeginning([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveObjectBehindReference([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveObjectBeforeReference([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetOwnerContainerForFieldObjects();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)]RT_SafeInterfaceList.ISafeInterfaceList argList);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)]RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)]RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)]RT_SafeInterfaceList.ISafeInterfaceList argList);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)]IBasicContainer argG, [MarshalAs(UnmanagedType.I1), In] bool argSkipServerParameters, [MarshalAs(UnmanagedType.I1), In] bool argIgnoreUndoRedoAttributes);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ExportToDebug();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetOwnerContainerFor([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void BeforeRemoveAsContainedObject();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ISchDocument GetDocument();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ISchDocument GetOwnerDocumentExt();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void CopyUniqueIds([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argSourceContainer);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void DestroyObject();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_SchDataModel.ISchDataObject GetSchDataObject();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetIndexAtDeletion(int argIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetIndexAtDeletion();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void BeforePlacing();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

		#endregion

		#region ISchGraphicalObject Members

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		rt_basic.TLocation GetState_Location();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		uint GetState_Color();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		uint GetState_AreaColor();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Selection();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_EnableDraw();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Disabled();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Dimmed();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Thickened();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_OwnerPartId();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		byte GetState_OwnerPartDisplayMode();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_LiveHighlightValue();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_PopupString();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		RT_Workspace.TErrorKind GetState_ErrorKind();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		uint GetState_ErrorColor();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DisplayError();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ErrorString();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_CompilationMasked();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		byte GetState_SelectionMemoryFlags();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InSelectionMemory(int argMemoryIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_EnableAddToHotSpots();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ContextHelpTopicName();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_UnionIndex();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_GraphicallyLocked();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InPlacementMode();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Location(rt_basic.TLocation argLocation);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Color(uint argColor);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_AreaColor(uint argColor);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Selection([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Disabled([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Dimmed([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Thickened([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_OwnerPartId(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_OwnerPartDisplayMode(byte argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)]string argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_ErrorColor(uint argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_DisplayError([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_ErrorString([MarshalAs(UnmanagedType.BStr), In] string argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_SelectionMemoryFlags(byte argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_UnionIndex(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ChangesEffectOwnerContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_OwnDisableStatus();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_xSizeySize();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		Basic.TCoordRect GetState_OwnBoundingRectangle();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnBoundingRectangle();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void GraphicallyInvalidate();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_LocationString();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		rt_basic.TLocation GetState_CenterLocation();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ResetErrorFields();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveByXY(int argX, int argY);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MoveToXY(int argX, int argY);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void Mirror(rt_basic.TLocation argxis);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void InitiatePlacementProcess([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void FinalizePlacementProcess([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)]bool argB);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)]bool argValue, rt_basic.TLocation argLocation);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ShiftPositionByXY(int argX, int argY);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void UpdateHighlightedSpots();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool CanDragWires();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBusObject();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MarkFontEntryInFontTable();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void MarkStyleEntryInStyleTable();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void AfterUndoRedoPlace();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void AfterUndoRedoModify();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool CanDelete();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Import_FromUserInPhysicalDocument();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEditableInPhysicalDocument();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1)]bool argWithChildren);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHash();

		#endregion

		#region ISchGraphicalObject Extended Methods

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void PushOwnerContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PopOwnerContainer();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SaveStateBeforeScrapCompile();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ClearScrapCompileChanges();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void RegisterDefaultParameters();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ProcessControlsHit(rt_basic.TLocation argLocation, [MarshalAs(UnmanagedType.Interface), In] ISchDocument argISchDocument, [MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argGraphicalInterface);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsOnSchematicBlock();

		#endregion

		#region ISchPolyline Members
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_LineWidth(Rt_Schematic.TSize argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IsSolid([MarshalAs(UnmanagedType.I1)]bool argValue);
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Transparent([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_SelectedVertexIndex(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_Vertex(int argi, rt_basic.TLocation argLocation);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_VerticesCount(int argValue);

		#endregion

		#region ISchAttributeVectors Members
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		Rt_Schematic.TSize GetState_LineWidth();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		Rt_Schematic.TLineStyle GetState_LineStyle();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsSolid();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Transparent();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_SelectedVertexIndex();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		rt_basic.TLocation GetState_Vertex(int argi);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_VerticesCount();

		#endregion

	#region ISchPolyline Extended Methods

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_SelectedVertexIndex2();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEditing();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_IsEditing([MarshalAs(UnmanagedType.I1)]bool argState);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InsertVertex(int argIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool RemoveVertex(ref int argIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameVerticesAs([MarshalAs(UnmanagedType.Interface)] IPolygon argP);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameVerticesAs_Reverse([MarshalAs(UnmanagedType.Interface)] IPolygon argP);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool VerticesMatch([MarshalAs(UnmanagedType.Interface)] IPolygon argP);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ReverseVertices();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ClearAllVertices();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClearRedundantVertices();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void CheckSelectedVertex();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_HitSegment(rt_basic.TLocation argHitLocation, int argTolerance);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int GetState_HitVertex(rt_basic.TLocation argHitLocation, int argHitSegment);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Import_FromUser_Vertex(int argVertexIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Import_FromUser_VertexReadOnly();

		#endregion

		#region ISchPolyline Extended Methods

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SynchronizeLocationCountFromInner();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SynchronizeLocationCountToInner();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryGetLongestSegmentData(out int argIndex, out int argLength);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSuitableForOptimization();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool AreCompatibleForOptimization([MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPolyline);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHorizontalLine();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsVerticalLine();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int IsPointOnPolyline(rt_basic.TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)]bool argIncludingVertices);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int CompareSegmentsHorizontal([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argOtherPoly);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int CompareSegmentsVertical([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argOtherPoly);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundant();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExtremitiesAreColinear([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argP2, int argIndex1, int argIndex2);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		int IsPointInPolylineVertices([In] rt_basic.TLocation argHitLocation);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HorizontalLinesOverlap([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argL2);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool VerticalLinesOverlap([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argL2);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HorizontalLinesOverlapEx([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool VerticalLinesOverlapEx([MarshalAs(UnmanagedType.Interface), In] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

		#endregion

		#region ISchPolyline Extended Methods

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetPolylineX1(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetPolylineY1(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetPolylineX2(int argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetPolylineY2(int argValue);

		#endregion

		#region IWire Members
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_AutoWire([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_EditingEndPoint([MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_UnderlineColor(uint argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_CompilationMaskedSegment(int argIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_AssignedInterface([MarshalAs(UnmanagedType.BStr), In] string argValue);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void SetState_AssignedInterfaceSignal([MarshalAs(UnmanagedType.BStr), In] string argValue);
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_AutoWire();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_EditingEndPoint();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICrossOversArray GetState_CrossOversArray();
		
		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		uint GetState_UnderlineColor();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_CompilationMaskedSegment(int argIndex);

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AssignedInterface();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AssignedInterfaceSignal();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void OrderCrossOverArray();

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		void ResetCompilationMaskedSegments();
		
		#endregion

	#region ISchSignalHarness Members

		/// <summary>
		/// <para>
		/// <b>Access:</b> Public.
		/// </para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_HarnessType();

		#endregion
	}
}
