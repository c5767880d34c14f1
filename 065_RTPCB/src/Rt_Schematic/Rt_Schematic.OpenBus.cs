/*
 * Declares the COM contracts through which managed code calls schematic objects that live behind
 * native IUnknown vtables. They cover open-bus pin groups and ports, a port collection,
 * reuse-block instance data, coordinate conversion for a zoomable view, a command manager for
 * moving, rotating and mirroring, and template handling. No type here carries code: each is a
 * binary layout the runtime uses to build calls into native objects. Strings cross as BSTRs, most
 * flags as one-byte booleans and object references as COM interface pointers, so each marshaling
 * attribute is part of the contract as much as the member order is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Basic;
using RT_ASCIIInterfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_DbDoc;
using rt_basic;
using RT_DesignObjects;
using RT_DesignObjects.Sch;
using RT_Drawing;
using RT_Electrical;
using RT_LegacyInterface;
using RT_Server;
using RT_SystemInformation;
using RT_Workspace;

namespace Rt_Schematic;

/// <summary>
/// .NET does not place inherited members into a derived COM interface's vtable, so the container
/// members are declared again here, and their order sets the slots. Reordering, inserting or
/// removing any line shifts every later slot, and calls then reach the wrong native method with no
/// compile-time error.
/// </summary>
[Guid("1D1AF59D-5E17-47B7-9F9F-BFC0209DD0A7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IOpenBus_PinGroup : ISch_BasicContainer
{
	void SetState_Text([MarshalAs(UnmanagedType.BStr)][In] string argValue);

	void SetState_UniqueId([MarshalAs(UnmanagedType.BStr)][In] string argValue);

	TObjectId GetState_ObjectId();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_BasicContainer GetState_SchBasicContainer();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Document GetState_OwnerSchDocument();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Text();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Handle();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_UniqueId();

	void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

	void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

	void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Iterator SchIterator_Create();

	/// <summary>
	/// The iterator is passed by ref, so the callee can replace or clear the caller's variable.
	/// After this returns, the caller should read its variable again rather than reuse the old
	/// reference.
	/// </summary>
	void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

	void DeleteAll();

	void FreeAllContainedObjects();

	void SetState_Default(TUnitSystem argUnit);

	/// <summary>
	/// I1 marshals the flag as a single byte instead of the default COM boolean width, so the
	/// managed and native sides agree on its size.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser();

	void PreProcess_Import_FromUser();

	void PostProcess_Import_FromUser();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_IdentifierString();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_DescriptionString();

	/// <summary>
	/// The new modifier hides a member of the same signature from ISch_BasicContainer. Calls made
	/// through this interface use the slot at this position, not the base declaration.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new ISch_BasicContainer Replicate();

	void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

	[return: MarshalAs(UnmanagedType.BStr)]
	string ExportToParameters();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Parameter GetState_SchParameterByName([MarshalAs(UnmanagedType.BStr)][In] string argName);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_WiringDiagramOriginUniqueId();

	/// <summary>
	/// These four new members also hide base-interface members, and they stay last so the earlier
	/// slots keep their positions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_Designator();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetState_HarnessType();

	new void SetState_Designator([MarshalAs(UnmanagedType.BStr)][In] string argValue);

	new void SetState_HarnessType([MarshalAs(UnmanagedType.BStr)][In] string argValue);
}

/// <summary>
/// Inherits both the graphical-object and container contracts, but again lists every member itself.
/// The container block comes first, then the graphical block (location through error fields and
/// hashing), then the port-specific block. That sequence is the vtable order.
/// </summary>
[Guid("D31C4276-91D4-42CC-8397-B11656E7FFEC")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOpenBus_Port : ISch_GraphicalObject, ISch_BasicContainer
{
	void SetState_Text([MarshalAs(UnmanagedType.BStr)][In] string argValue);

	void SetState_UniqueId([MarshalAs(UnmanagedType.BStr)][In] string argValue);

	TObjectId GetState_ObjectId();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_BasicContainer GetState_SchBasicContainer();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Document GetState_OwnerSchDocument();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Text();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Handle();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_UniqueId();

	void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

	void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

	void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Iterator SchIterator_Create();

	void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

	void DeleteAll();

	void FreeAllContainedObjects();

	void SetState_Default(TUnitSystem argUnit);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser();

	void PreProcess_Import_FromUser();

	void PostProcess_Import_FromUser();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_IdentifierString();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_DescriptionString();

	[return: MarshalAs(UnmanagedType.Interface)]
	new ISch_BasicContainer Replicate();

	void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

	[return: MarshalAs(UnmanagedType.BStr)]
	string ExportToParameters();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Parameter GetState_SchParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_WiringDiagramOriginUniqueId();

	/// <summary>
	/// The type is qualified with rt_basic so the name resolves to that type among the many
	/// imported namespaces. Basic.TCoordRect below is qualified the same way.
	/// </summary>
	rt_basic.TLocation GetState_Location();

	/// <summary>
	/// Colors cross as unsigned 32-bit values passed by value. No conversion happens at the
	/// boundary, so the native encoding reaches the caller unchanged.
	/// </summary>
	uint GetState_Color();

	uint GetState_AreaColor();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Selection();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EnableDraw();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Disabled();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Dimmed();

	int GetState_OwnerPartId();

	byte GetState_OwnerPartDisplayMode();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_LiveHighlightValue();

	RT_Workspace.TErrorKind GetState_ErrorKind();

	uint GetState_ErrorColor();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DisplayError();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ErrorString();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_CompilationMasked();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_GraphicallyLocked();

	/// <summary>
	/// SetState_Location is marked new because a base interface declares the same signature. Its
	/// slot is still fixed here, between GetState_GraphicallyLocked and SetState_Color.
	/// </summary>
	new void SetState_Location(rt_basic.TLocation argLocation);

	void SetState_Color(uint argColor);

	void SetState_AreaColor(uint argColor);

	void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_OwnerPartId(int argValue);

	void SetState_OwnerPartDisplayMode(byte argValue);

	/// <summary>
	/// This string setter has no [In], unlike its neighbors. A by-value BSTR is marshaled inward by
	/// default, so the call behaves the same either way.
	/// </summary>
	void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

	void SetState_ErrorColor(uint argValue);

	void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Rotation takes an explicit center location and a quarter-turn value. Moves take plain int
	/// offsets or targets passed by value.
	/// </summary>
	void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

	void MoveByXY(int argX, int argY);

	void MoveToXY(int argX, int argY);

	void Mirror(rt_basic.TLocation argxis);

	void SetState_xSizeySize();

	void GraphicallyInvalidate();

	Basic.TCoordRect BoundingRectangle();

	Basic.TCoordRect BoundingRectangle_Full();

	/// <summary>
	/// argtEnd is marshaled as UnmanagedType.Bool, a four-byte Win32 BOOL, whereas the other flags
	/// here use one byte. The width must match what the native method reads.
	/// </summary>
	void AddErrorString([In][MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);

	void ResetErrorFields();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetHash();

	/// <summary>
	/// For by-value ints and enums, [In] adds nothing, since value types are already copied inward
	/// only. The port-specific members begin here and take slots after GetHash.
	/// </summary>
	void SetState_Number([In] int argValue);

	void SetState_PortType([In] TOpenBusPortType argValue);

	void SetState_Rotation([In] TRotationBy90 argValue);

	void SetState_X([In] int argValue);

	void SetState_Y([In] int argValue);

	void SetState_LinkId([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// A port holds a link in two forms: a string id through SetState_LinkId and an interface
	/// pointer through SetState_SchLink. Each has its own getter below.
	/// </summary>
	void SetState_SchLink([In][MarshalAs(UnmanagedType.Interface)] IOpenBus_Link argValue);

	void SetState_AddrWidth([In] int argValue);

	void SetState_DataWidth([In] int argValue);

	void SetState_AddrBase([In] int argValue);

	void SetState_AddrMode([In] int argValue);

	void SetState_AddrDecodeWidth([In] int argValue);

	void SetState_Prefix([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Prefix();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_GraphicalObject GetState_SchOwner();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Name();

	int GetState_Number();

	TOpenBusPortType GetState_PortType();

	int GetState_X();

	int GetState_Y();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_LinkId();

	[return: MarshalAs(UnmanagedType.Interface)]
	IOpenBus_Link GetState_SchLink();

	int GetState_AddrWidth();

	int GetState_DataWidth();

	int GetState_AddrBase();

	int GetState_AddrMode();

	int GetState_AddrDecodeWidth();

	/// <summary>
	/// Duplicate returns the copy typed as IOpenBus_Port, while Replicate above returns it as
	/// ISch_BasicContainer. Callers who need port members can use Duplicate and skip a cast.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IOpenBus_Port Duplicate();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ZeroDelay();

	void SetState_ZeroDelay([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_HasSelectLines();

	void SetState_HasSelectLines([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_HasOutputData();

	void SetState_HasOutputData([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_HasInputData();

	void SetState_HasInputData([In][MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Caption();

	void SetState_Caption([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_HasText();

	void SetState_HasText([MarshalAs(UnmanagedType.I1)] bool argValue);
}

/// <summary>
/// Ports are read by position: GetCount gives the size, and GetPortsSch takes an index.
/// SetPortIndexInSection takes a port together with an int index.
/// </summary>
[Guid("91F5BDFF-BD37-45AA-9000-8ED96902A4D6")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOpenBus_PortCollection
{
	int GetCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	IOpenBus_Port GetPortsSch(int argIndex);

	void SetPortIndexInSection([In][MarshalAs(UnmanagedType.Interface)] IOpenBus_Port argPort, int argIndex);
}

/// <summary>
/// Reuse blocks and reuse-block sheets are each exposed as a count paired with an index accessor.
/// Sheets come back as strings, blocks as interface pointers.
/// </summary>
[Guid("518BBD77-E937-4501-97B3-2A52384AA38D")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IReuseBlockInstancesInfo
{
	int ReuseBlocksCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_ReuseBlockImplementation ReuseBlock(int argIndex);

	int ReuseBlockSheetsCount();

	[return: MarshalAs(UnmanagedType.BStr)]
	string ReuseBlockSheet(int argIndex);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetLatestRevisionFileMappings();

	[return: MarshalAs(UnmanagedType.I1)]
	bool CopyMainFileToReuseFolder();
}

/// <summary>
/// The conversions return both coordinates through out parameters, which the callee must assign.
/// Inputs are plain ints passed by value in both directions.
/// </summary>
[Guid("52DAFD00-1567-4788-8F04-E25C8C1C03FD")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISCH_GraphicalViewZoomableInterface
{
	/// <summary>
	/// The zoom factor is a double, so unlike the int coordinates it can carry a fractional scale.
	/// </summary>
	double GetState_ZoomFactor();

	void SCHLocationToClient([In] int argX, [In] int argY, out int argPX, out int argPY);

	void ClientToSCHLocation([In] int argX, [In] int argY, out int argPX, out int argPY);
}

/// <summary>
/// Move, Rotate, Mirror and AlignToGrid take only geometry arguments and name no objects. The set
/// they act on must therefore be state held by the implementing object, such as what SetObjects
/// supplies.
/// </summary>
[Guid("8089D0DA-1854-48F0-A63D-64BF7E66F9A7")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchCommandManager
{
	/// <summary>
	/// Objects are passed as an IWideStrings list, so each object is identified by a string rather
	/// than an interface pointer.
	/// </summary>
	void SetObjects([In][MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IWideStrings argObjects);

	void Move(int argDx, int argDy);

	void Rotate([In] rt_basic.TLocation argCenter, TRotationBy90 argRotation);

	void Mirror([In] rt_basic.TLocation argAxis);

	void AlignToGrid();

	/// <summary>
	/// BeginTransaction takes a command type and returns a one-byte boolean. StoreChanges and
	/// RevertChanges take no arguments, so whatever they work on is kept inside the implementing
	/// object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool BeginTransaction(TSchCommandType argCommandType);

	void StoreChanges();

	void RevertChanges();

	void UpdateSchData();

	void EnableRobots([MarshalAs(UnmanagedType.I1)] bool argEnable);
}

/// <summary>
/// Local and server templates are each exposed as a count with an index accessor, and each has a
/// loaded flag of its own. Server template files form a third count-and-index pair.
/// </summary>
[Guid("BC668AAA-2389-4D81-B706-7C08B51ADDB0")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchTemplates
{
	[return: MarshalAs(UnmanagedType.I1)]
	bool LoadedLocalTemplates();

	[return: MarshalAs(UnmanagedType.I1)]
	bool LoadedServerTemplates();

	int LocalTemplatesCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.ITemplateInfo LocalTemplate(int argIndex);

	int ServerTemplatesCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.ITemplateInfo ServerTemplate(int argIndex);

	int ServerTemplateFilesCount();

	[return: MarshalAs(UnmanagedType.BStr)]
	string ServerTemplateFile(int argIndex);

	/// <summary>
	/// The template setters all take the server document interface to act on. Most also take a
	/// TTemplateUpdateAction and a one-byte runSilent flag.
	/// </summary>
	void DoSetTemplateFileNameParams([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocumentInterface, [In][MarshalAs(UnmanagedType.BStr)] string argParameters, TTemplateUpdateAction argAction, [MarshalAs(UnmanagedType.I1)] bool argRunSilent);

	void DoSetTemplateFileName([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocumentInterface, [In][MarshalAs(UnmanagedType.BStr)] string argConfigurationTemplateHRID);

	void DoSetTemplateFromVault([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocumentInterface, TTemplateUpdateAction argAction, [MarshalAs(UnmanagedType.I1)] bool argRunSilent);

	void DoUpdateTemplate([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocumentInterface, [MarshalAs(UnmanagedType.I1)] bool argUseLatestRevision, TTemplateUpdateAction argAction, [MarshalAs(UnmanagedType.I1)] bool argRunSilent);

	/// <summary>
	/// DoRemoveTemplate is the only template operation declared with a result, a one-byte boolean.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool DoRemoveTemplate([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocumentInterface, [MarshalAs(UnmanagedType.I1)] bool argRunSilent);

	void RefreshLocalTemplates([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocument);

	/// <summary>
	/// Server template refresh comes in a blocking form and an Async form, both without arguments
	/// and without a return value.
	/// </summary>
	void RefreshServerTemplates();

	void RefreshServerTemplatesAsync();

	void ServerTemplatesLock();

	void ServerTemplatesUnLock();

	/// <summary>
	/// SortTemplateInfoList returns nothing, so any result can only come back through the list
	/// interface passed in.
	/// </summary>
	void SortTemplateInfoList([In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argList);
}
