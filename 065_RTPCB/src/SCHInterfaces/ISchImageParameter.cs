/*
 * Declares a COM-visible contract for one schematic object that exposes parameter, text, label,
 * graphical and container members, plus view, zoom, size, model and file-saving state. No member
 * has a body. The declaration fixes the binary slot order of an IUnknown-based vtable and how each
 * argument is marshaled, so callers reach an implementation that lives elsewhere. .NET interop
 * places no inherited member in a derived interface's vtable, so every slot the other side expects
 * must be declared here, in order, even though the interface also lists base interfaces. Strings
 * cross as BSTRs, booleans as single bytes, object references as interface pointers, and enums and
 * structs with their default marshaling.
 */
using System;
using System.Runtime.InteropServices;
using RT_Primitives;
using RT_Foundation;
using RT_SchFoundation;
using RT_Workspace;
using RT_InterfaceInstances;
using RT_SafeInterfaceList;
using RT_SchResource;
using RT_Uniqueid;
using RT_KernelImplementation;
using RT_InDepth;
using RT_Reporting;
using Rt_Schematic;
using rt_basic;
using SCH_IOType;
using RT_SchImportCommonInterfaces;
using Interfaces_RT_Uniqueid;
using Interfaces_RT_Reporting;
using RT_Schematic;
using Interfaces_RT_Schematic;
using SCHInterfaces;
using RT_SchDataModel;
using RT_Matrix;
using RT_SchComponentLayer;
using RT_IFData;
using Basic;

namespace SCHInterfaces
{
	/// <summary>
	/// InterfaceIsIUnknown gives a vtable that starts with the three IUnknown slots and then lists
	/// the members below in declaration order, with no IDispatch slots. Inserting, removing or
	/// reordering any member therefore shifts every later slot and breaks native code built against
	/// the current order. The Guid is the interface identifier used by QueryInterface, so changing
	/// it stops existing native callers from finding the interface.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("843F5BAF-3444-4D55-A116-BB9053917CDE")]
	public interface ISchImageParameter : ISchParameter, IComplexText, ILabel, IGraphicalObject, IBasicContainer
	{
		/// <summary>
		/// U2 fixes this value at 16 bits unsigned, so only 0 to 65535 can cross the boundary.
		/// Wider values have to be narrowed by the caller before the call.
		/// </summary>
		void SetState_GeneralField([MarshalAs(UnmanagedType.U2), In]UInt16 argValue);

		/// <summary>
		/// No member carries PreserveSig, so on the COM side each one returns an HRESULT, and any
		/// declared return value travels as a trailing out parameter. A failure HRESULT surfaces in
		/// managed code as an exception rather than as a return value.
		/// </summary>
		void SetState_GeneralField2([MarshalAs(UnmanagedType.U2), In]UInt16 argValue);

		/// <summary>
		/// Unlike the two 16-bit setters above, this one and the next pass a plain signed 32-bit
		/// int, which needs no MarshalAs attribute.
		/// </summary>
		void SetState_LongGeneralField([In]int argValue);

		void SetState_LongGeneralField2([In]int argValue);

		/// <summary>
		/// Interface marshaling hands over a COM pointer to the object, and a null reference
		/// crosses as a null pointer.
		/// </summary>
		void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface), In]IGraphicalObject argValue);

		/// <summary>
		/// I1 sends the flag as one byte. Without it, default bool marshaling would use a four-byte
		/// Win32 BOOL and the two sides would disagree on the width. Each bool parameter and return
		/// in this interface carries the same attribute.
		/// </summary>
		void SetState_IsAccessible([MarshalAs(UnmanagedType.I1), In]bool argValue);

		/// <summary>
		/// The marshaler allocates a BSTR copy of the string for the duration of the call, and a
		/// null string goes across as a null BSTR.
		/// </summary>
		void SetState_Text([MarshalAs(UnmanagedType.BStr), In]string argValue);

		void SetState_TextForFindReplace([MarshalAs(UnmanagedType.BStr), In]string argValue);

		/// <summary>
		/// These index setters take signed 32-bit values, so negative numbers can be passed; this
		/// declaration puts no range on them.
		/// </summary>
		void SetState_IndexInSheetForSave([In]int argValue);

		void SetState_OwnerIndexForSave([In]int argValue);

		void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_IndexAtDeletion([In]int argValue);

	    void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In]string argS);

		void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr), In]string argValue);

		void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1), In]bool argValue);

		/// <summary>
		/// TObjectId returns with its default marshaling and no attribute, so its managed layout
		/// has to match the native one exactly.
		/// </summary>
		TObjectId GetState_ObjectId();

		/// <summary>
		/// Each interface-returning getter hands back a COM pointer wrapped as a managed reference.
		/// A null pointer from the callee arrives as null, so check the result before using it.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_Original();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_Container();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_OriginalContainer();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_TopMostContainer();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer GetState_OriginalTopMostContainer();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsInContainer();

		/// <summary>
		/// The name goes in as a BSTR, and the result is an interface reference that is null
		/// whenever the callee returns no pointer.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		ISchParameter GetState_ParameterByName([MarshalAs(UnmanagedType.BStr), In]string argName);

		int GetState_ParameterCount();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ParameterString();

		/// <summary>
		/// The value reads back through the same U2 width as its setter, so a caller that widened
		/// it to int must narrow it again before writing it back.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U2)]
		UInt16 GetState_GeneralField();

		[return:MarshalAs(UnmanagedType.U2)]
		UInt16 GetState_GeneralField2();

		int GetState_LongGeneralField();

		int GetState_LongGeneralField2();

		[return:MarshalAs(UnmanagedType.Interface)]
		IGraphicalObject GetState_GraphicalObjectField();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsAccessible();

		/// <summary>
		/// The marshaler copies a returned BSTR into a managed string and then frees it, so the
		/// caller owns only the managed copy.
		/// </summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Text();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_TextForFindReplace();

		int GetState_IndexInSheetForSave();

		int GetState_OwnerIndexForSave();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_OwnerIndexForSaveAdditionalList();

		int GetState_IndexAtDeletion();

		[return:MarshalAs(UnmanagedType.Interface)]
		IGraphicalObject GetState_GraphicalContainer();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IgnoreOnLoad();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEditable();

		void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1), In]bool argValue);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_UniqueId();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_UniqueIdInReuseBlock();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsSchematicBlockObject();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer I_Replicate_SetOriginal();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer I_Replicate_ForgetOriginal();

		[return:MarshalAs(UnmanagedType.Interface)]
		IBasicContainer I_Replicate_TransferOriginal();

		/// <summary>
		/// The copy and restore methods return nothing, so their effects show only through the
		/// container objects passed in as input interface pointers.
		/// </summary>
		void I_RestoreFromCopy([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argCopyContainer);

		void I_CopyTo_ForgetOriginal([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argContainer);

		void I_CopyTo_KeepOriginal([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argContainer);

		int I_IndexOfObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		void AddContainedObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		void RemoveContainedObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		/// <summary>
		/// The object comes first and the position second, the same order MoveObjectToIndex uses
		/// further down.
		/// </summary>
		void InsertObjectAt([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject, [In]int argi);

		void RestoreOriginal();

		[return:MarshalAs(UnmanagedType.I1)]
		bool IsContainedIn([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		[return:MarshalAs(UnmanagedType.I1)]
		bool ContainsAsFieldObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		void DeleteAll();

		void FreeAllContainedObjects();

		/// <summary>
		/// The object set is passed by reference, but In asks the marshaler to copy it only toward
		/// the callee. A non-blittable TObjectSet would therefore not reflect callee changes back
		/// into the caller's variable.
		/// </summary>
		void RemoveAndFreeChildObjects([In]ref TObjectSet argObjectSet);

		/// <summary>
		/// The unit enum crosses as its underlying integer, followed by two one-byte flags in this
		/// exact order.
		/// </summary>
		void SetState_Default([In]TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1), In]bool argIsNewObject, [MarshalAs(UnmanagedType.I1), In]bool argByDataObject);

		[return:MarshalAs(UnmanagedType.Interface)]
		ISchParameter AddParameter();

		/// <summary>
		/// The parameter type enum and the two BSTR strings must arrive in this order for the
		/// second slot's native signature to line up.
		/// </summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		ISchParameter AddParameter([In]TParameterType argParamType, [MarshalAs(UnmanagedType.BStr), In]string argName, [MarshalAs(UnmanagedType.BStr), In]string argValue);

		void RemoveParameter([MarshalAs(UnmanagedType.Interface), In]ISchParameter argParameter);

		[return:MarshalAs(UnmanagedType.I1)]
		bool Import_FromUser();

		[return:MarshalAs(UnmanagedType.I1)]
		bool Import_FromUser_ReadOnly();

		void PreProcess_Import_FromUser();

		void PostProcess_Import_FromUser();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_IdentifierString();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptionString();

		/// <summary>
		/// Two BSTR inputs and a one-byte flag go in; the method returns nothing, so any result is
		/// visible only through later reads of the object.
		/// </summary>
		void IncrementString([MarshalAs(UnmanagedType.BStr), In]string argIncStringA, [MarshalAs(UnmanagedType.BStr), In]string argIncStringB, [MarshalAs(UnmanagedType.I1), In]bool argRemoveLeadingZero);

		void ResetUniqueIds();

		int ObjectsCount();

		int ObjectsCount_AllLevels();

		void MoveObjectToIndex([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject, [In]int argIndex);

		void MoveObjectToEnd([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		void MoveObjectToBeginning([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);

		void MoveObjectBehindReference([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface), In]IBasicContainer argReferenceObject);

		void MoveObjectBeforeReference([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface), In]IBasicContainer argReferenceObject);

		void SetOwnerContainerForFieldObjects();

		/// <summary>
		/// With a void return and no ref or out arguments, results can only come back through the
		/// list object passed in. The depth enum crosses as its underlying integer.
		/// </summary>
		void GetIteratedObjects([In]TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argList);

		/// <summary>
		/// Like GetIteratedObjects, this returns nothing; anything it produces has to go into the
		/// two list objects the caller supplies.
		/// </summary>
		void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argNewObjectsList);

		void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argList);

		/// <summary>
		/// The compared object has no In attribute, but interface parameters are marshaled inward
		/// by default, so it behaves like the other input pointers.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)]IBasicContainer argG, [MarshalAs(UnmanagedType.I1), In]bool argSkipServerParameters, [MarshalAs(UnmanagedType.I1), In]bool argIgnoreUndoRedoAttributes);

		/// <summary>
		/// Two results come back. The int is the return value, and the description string is passed
		/// by reference as a BSTR, so the callee may replace it and the caller reads the new text
		/// after the call returns.
		/// </summary>
		int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)]IBasicContainer argG, [MarshalAs(UnmanagedType.I1)]bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)]ref string argDiffDescription);

		void ExportToDebug();

		void SetOwnerContainerFor([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argContainer);

		void BeforeRemoveAsContainedObject();

		[return:MarshalAs(UnmanagedType.Interface)]
		ISchDocument GetDocument();

		[return:MarshalAs(UnmanagedType.Interface)]
		ISchDocument GetOwnerDocumentExt();

		void CopyUniqueIds([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argSourceContainer);

		void DestroyObject();

		[return:MarshalAs(UnmanagedType.Interface)]
		ISchDataObject GetSchDataObject();

		/// <summary>
		/// I4 states explicitly the four-byte signed width that plain int gets by default, so this
		/// and SetState_IndexAtDeletion use the same argument layout.
		/// </summary>
		void SetIndexAtDeletion([MarshalAs(UnmanagedType.I4), In]int argIndex);

		int GetIndexAtDeletion();

		void BeforePlacing();

		void AfterPlacing([MarshalAs(UnmanagedType.I1)]bool argCancelled);

		/// <summary>
		/// TLocation is returned by value with default marshaling, so its field layout must match
		/// the native structure.
		/// </summary>
		TLocation GetState_Location();

		/// <summary>
		/// Colours cross as unsigned 32-bit values, and this declaration does not define how
		/// channels are packed inside them.
		/// </summary>
		UInt32 GetState_Color();

		UInt32 GetState_AreaColor();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Selection();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_EnableDraw();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Disabled();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Dimmed();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Thickened();

		int GetState_OwnerPartId();

		/// <summary>
		/// The display mode is a single byte, limiting it to 0 through 255;
		/// SetState_SelectionMemoryFlags further down uses the same width.
		/// </summary>
		Byte GetState_OwnerPartDisplayMode();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_LiveHighlightValue();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_PopupString();

		TErrorKind GetState_ErrorKind();

		UInt32 GetState_ErrorColor();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_DisplayError();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ErrorString();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_CompilationMasked();

		Byte GetState_SelectionMemoryFlags();

		/// <summary>
		/// The memory index is passed as a four-byte signed int, and the answer comes back as a
		/// one-byte bool.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_InSelectionMemory([MarshalAs(UnmanagedType.I4), In]int argMemoryIndex);

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_EnableAddToHotSpots();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ContextHelpTopicName();

		int GetState_UnionIndex();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_GraphicallyLocked();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_InPlacementMode();

		/// <summary>
		/// UnmanagedType.Struct passes TLocation as a structure by value, matching the shape the
		/// location getter returns.
		/// </summary>
		void SetState_Location([MarshalAs(UnmanagedType.Struct), In]TLocation argLocation);

		void SetState_Color([MarshalAs(UnmanagedType.U4), In]UInt32 argColor);

		void SetState_AreaColor([MarshalAs(UnmanagedType.U4), In]UInt32 argColor);

		void SetState_Selection([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_EnableDraw([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_Disabled([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_Dimmed([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_Thickened([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_OwnerPartId([In]int argValue);

		void SetState_OwnerPartDisplayMode([In]Byte argValue);

		void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr), In]string argValue);

		void SetState_ErrorKind([In]TErrorKind argValue);

		void SetState_ErrorColor([MarshalAs(UnmanagedType.U4), In]UInt32 argValue);

		void SetState_DisplayError([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_ErrorString([MarshalAs(UnmanagedType.BStr), In]string argValue);

		void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_SelectionMemoryFlags([In]Byte argValue);

		/// <summary>
		/// The index comes first and the flag second; the native side reads them positionally, so
		/// swapping them would misread both.
		/// </summary>
		void SetState_InSelectionMemory([MarshalAs(UnmanagedType.I4), In]int argMemoryIndex, [MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_UnionIndex([In]int argValue);

		void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1), In]bool argValue);

		[return:MarshalAs(UnmanagedType.I1)]
		bool ChangesEffectOwnerContainer();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_OwnDisableStatus();

		void SetState_xSizeySize();

		void SetEnableDraw([MarshalAs(UnmanagedType.I1), In]bool argB);

		TCoordRect GetState_OwnBoundingRectangle();

		[return:MarshalAs(UnmanagedType.I1)]
		bool HasOwnBoundingRectangle();

		void GraphicallyInvalidate();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_LocationString();

		TLocation GetState_CenterLocation();

		void ResetErrorFields();

		/// <summary>
		/// The centre passes by value as a structure, and the rotation enum crosses as its
		/// underlying integer.
		/// </summary>
		void RotateBy90([MarshalAs(UnmanagedType.Struct), In]TLocation argCenter, [In]TRotationBy90 arg);

		/// <summary>
		/// Both coordinates are signed 32-bit ints, so negative values pass through unchanged.
		/// </summary>
		void MoveByXY([In]int argX, [In]int argY);

		void MoveToXY([In]int argX, [In]int argY);

		void Mirror([MarshalAs(UnmanagedType.Struct), In]TLocation argxis);

		/// <summary>
		/// The parameter text goes in as a BSTR, and success or failure of the call's own logic
		/// comes back as the one-byte bool, separate from the hidden HRESULT.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr), In]string argParameters);

		void InitiatePlacementProcess([MarshalAs(UnmanagedType.Interface), In]IGraphicalObject argGraphicalObject);

		void FinalizePlacementProcess([MarshalAs(UnmanagedType.Interface), In]IGraphicalObject argGraphicalObject);

		void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1), In]bool argB);

		/// <summary>
		/// This location has no MarshalAs attribute, unlike SetState_Location, so it uses the
		/// default marshaling for its type, which for a plain structure is also by value.
		/// </summary>
		void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1), In]bool argValue, TLocation argLocation);

		void ShiftPositionByXY([In]int argX, [In]int argY);

		void UpdateHighlightedSpots();

		[return:MarshalAs(UnmanagedType.I1)]
		bool CanDragWires();

		[return:MarshalAs(UnmanagedType.I1)]
		bool IsBusObject();

		void MarkFontEntryInFontTable();

		void MarkStyleEntryInStyleTable();

		void AfterUndoRedoPlace();

		void AfterUndoRedoModify();

		[return:MarshalAs(UnmanagedType.I1)]
		bool CanDelete();

		[return:MarshalAs(UnmanagedType.I1)]
		bool Import_FromUserInPhysicalDocument();

		[return:MarshalAs(UnmanagedType.I1)]
		bool IsEditableInPhysicalDocument();

		void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1), In]bool argWithChildren);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetHash();

		/// <summary>
		/// Only the pop reports a result, as a one-byte bool; the push returns nothing beyond the
		/// hidden HRESULT.
		/// </summary>
		void PushOwnerContainer();

		[return:MarshalAs(UnmanagedType.I1)]
		bool PopOwnerContainer();

		void SaveStateBeforeScrapCompile();

		void ClearScrapCompileChanges();

		void RegisterDefaultParameters();

		/// <summary>
		/// The tolerance is an explicit four-byte signed int passed after the location structure.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsControlHit([MarshalAs(UnmanagedType.Struct), In]TLocation argLocation, [MarshalAs(UnmanagedType.I4), In]int argTolerance);

		/// <summary>
		/// The location, document and view interface arrive in this order, and the two interface
		/// arguments may be null pointers if the caller passes null.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ProcessControlsHit([MarshalAs(UnmanagedType.Struct), In]TLocation argLocation, [MarshalAs(UnmanagedType.Interface), In]ISchDocument argISchDocument, [MarshalAs(UnmanagedType.Interface), In]ISCH_GraphicalViewInterface argGraphicalInterface);

		[return:MarshalAs(UnmanagedType.I1)]
		bool IsOnSchematicBlock();

		/// <summary>
		/// The font id is a plain 32-bit int; this declaration does not define which ids are valid.
		/// </summary>
		void SetState_FontId([In]int argFontId);

		void SetState_Orientation([In]TRotationBy90 argRotation);

		void SetState_XSize([In]int argSize);

		void SetState_YSize([In]int argSize);

		/// <summary>
		/// The override text crosses as a BSTR, independent of the one-byte override flag set by
		/// SetState_IsDisplayStringOverridden.
		/// </summary>
		void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr), In]string argS);

		void SetState_Justification([In]TTextJustification argValue);

		void SetState_IsMirrored([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_IsMouseOver([MarshalAs(UnmanagedType.I1), In]bool argValue);

		void SetState_IsDisplayStringOverridden([MarshalAs(UnmanagedType.I1), In]bool argValue);

		int GetState_FontId();

		int GetState_SuperscriptFontId();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_SuperscriptString();

		/// <summary>
		/// The orientation enum returns as its underlying integer, so any value the native side
		/// produces arrives even if the managed enum has no matching member.
		/// </summary>
		TRotationBy90 GetState_Orientation();

		int GetState_XSize();

		int GetState_YSize();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_DisplayString();

		int GetState_DisplayFontId();

		UInt32 GetState_DisplayColor();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Formula();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_CalculatedValueString();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_OverrideDisplayString();

		TTextJustification GetState_Justification();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsMirrored();

		TRotationBy90 GetState_DrawOrientation();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_SuperScriptDisplayString();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Url();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsMouseOver();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsDisplayStringOverridden();

		void UpDateFontFromOrientation();

		void CopyTo_DisplayAttributes([MarshalAs(UnmanagedType.Interface), In]ILabel argL);

		void SetState_SuperscriptString([MarshalAs(UnmanagedType.BStr), In]string argS);

		[return:MarshalAs(UnmanagedType.I1)]
		bool CanDisplaySuperScript();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_SimpleCalculatedString();

		/// <summary>
		/// The text to convert goes in as a BSTR, and the result comes back as a separately
		/// allocated BSTR that the marshaler copies and frees.
		/// </summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_FormulaFromText([MarshalAs(UnmanagedType.BStr), In]string argText);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetOwnerComponentCurrentFootprint();

		[return:MarshalAs(UnmanagedType.Interface)]
		ISchComponent GetOwnerComponent();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetOwnerDescription();

		void SetState_Autoposition([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_IsHidden([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_TextHorzAnchor([In]TTextHorzAnchor arg);

		void SetState_TextVertAnchor([In]TTextVertAnchor arg);

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Autoposition();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsHidden();

		TTextHorzAnchor GetState_TextHorzAnchor();

		TTextVertAnchor GetState_TextVertAnchor();

		/// <summary>
		/// The read-only state enum crosses as its underlying integer, so the managed and native
		/// enum values must correspond one to one.
		/// </summary>
		void SetState_ReadOnlyState([In]TParameter_ReadOnlyState argR);

		void SetState_Description([MarshalAs(UnmanagedType.BStr), In]string argS);

		void SetState_AllowLibrarySynchronize([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_AllowDatabaseSynchronize([MarshalAs(UnmanagedType.I1), In]bool argB);

		void SetState_Name([MarshalAs(UnmanagedType.BStr), In]string argS);

		void SetState_ShowName([MarshalAs(UnmanagedType.I1), In]bool argN);

		void SetState_ParamType([In]TParameterType argN);

		/// <summary>
		/// The variant option is passed as a COM interface pointer, and null crosses as a null
		/// pointer.
		/// </summary>
		void SetState_VariantOption([MarshalAs(UnmanagedType.Interface), In]IVariantOption argV);

		void SetState_IsImportedToConstraintManager([MarshalAs(UnmanagedType.I1), In]bool argValue);

		TParameter_ReadOnlyState GetState_ReadOnlyState();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_AllowLibrarySynchronize();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_AllowDatabaseSynchronize();

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Name();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_ShowName();

		TParameterType GetState_ParamType();

		[return:MarshalAs(UnmanagedType.Interface)]
		IVariantOption GetState_VariantOption();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsImportedToConstraintManager();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_NameIsReadOnly();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_ValueIsReadOnly();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsSystemParameter();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsRule();

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsConfigurable();

		void CopyTo_PreferenceAttributes([MarshalAs(UnmanagedType.Interface), In]ILabel argL);

		void RepositionParameter();

		[return:MarshalAs(UnmanagedType.I1)]
		bool IsPredefinedParameter();

		[return:MarshalAs(UnmanagedType.Interface)]
		IGraphicalObject GetState_Model();

		/// <summary>
		/// The view type enum crosses as its underlying integer in both this getter and the setter
		/// that follows.
		/// </summary>
		TPhysicalModelViewType GetState_ViewType();

		void SetState_ViewType([In]TPhysicalModelViewType argValue);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_LibraryPath();

		void SetState_LibraryPath([MarshalAs(UnmanagedType.BStr), In]string argValue);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ModelName();

		void SetState_ModelName([MarshalAs(UnmanagedType.BStr), In]string argValue);

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsModelManaged();

		void SetState_IsModelManaged([MarshalAs(UnmanagedType.I1), In]bool argValue);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ViewName();

		void SetState_ViewName([MarshalAs(UnmanagedType.BStr), In]string argValue);

		TPhysicalModelViewSide GetState_ViewSide();

		void SetState_ViewSide([In]TPhysicalModelViewSide argValue);

		TRotationBy90 GetState_Rotation();

		void SetState_Rotation([In]TRotationBy90 argValue);

		/// <summary>
		/// The zoom crosses as an eight-byte double without any attribute, so marshaling introduces
		/// no rounding.
		/// </summary>
		double GetState_Zoom();

		void SetState_Zoom([In]double argValue);

		/// <summary>
		/// Width and height are signed 32-bit ints in both directions, and this declaration places
		/// no lower bound on them.
		/// </summary>
		int GetState_Width();

		void SetState_Width([In]int argValue);

		int GetState_Height();

		void SetState_Height([In]int argValue);

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_KeepAspectRatio();

		void SetState_KeepAspectRatio([MarshalAs(UnmanagedType.I1), In]bool argValue);

		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_AssociatedPartUniqueId();

		void SetState_AssociatedPartUniqueId([MarshalAs(UnmanagedType.BStr), In]string argValue);

		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsMainModel();

		void SetState_IsMainModel([MarshalAs(UnmanagedType.I1), In]bool argValue);

		/// <summary>
		/// The path goes in as a BSTR, and the bool reports the outcome. A failure the callee
		/// signals through its HRESULT arrives as an exception instead.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool SaveModelToFile([MarshalAs(UnmanagedType.BStr), In]string argFilePath);

		/// <summary>
		/// As the last slot, this is the only place a new member can be added without shifting any
		/// existing slot.
		/// </summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_McadModelHash();
	}
}
