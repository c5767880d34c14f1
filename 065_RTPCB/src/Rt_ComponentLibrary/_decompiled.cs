/*
 * Declares COM-visible interfaces, a sequential struct and byte-backed enums that fix the binary
 * contract for component-library items, a constraints-manager helper and a CSV reader. Every
 * interface is IUnknown-based with a fixed GUID, so each method's position in its declaration is
 * its vtable slot, and adding, removing or reordering a member shifts every later slot. Values
 * cross the boundary through MarshalAs: strings as BSTR, booleans as one byte (I1) or as
 * VARIANT_BOOL, and object references as COM interface pointers.
 */
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
	/// <summary>
	/// InterfaceIsIUnknown gives a vtable with no IDispatch slots, and the Guid attribute is the
	/// interface ID used in QueryInterface, so it must match the other side exactly.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("CC98FFD6-3ECA-4A50-AC3E-819A6FEC6378")]
	public interface IReplaceComponentRevisionLinkInfo
	{
		/// <summary>
		/// A BSTR return is converted to a managed string by the interop marshaler, which then
		/// frees the native BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetOldRevisionGUID();

		/// <summary>
		/// [In] marshals the string one way, from caller to callee only.
		/// </summary>
		void SetOldRevisionGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Rt_EDMS.IULB_ItemRevision GetNewRevision();

		void SetNewRevision([In][MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		rt_basic.IInterfaceList GetItems();

		void SetItems([In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argValue);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3B4C2F58-0B28-455D-B307-22CF229B44AC")]
	public interface IRequiredComponentType : IAbstractObject
	{
		/// <summary>
		/// .NET does not place inherited members in a derived COM interface's vtable, so every slot
		/// this interface exposes is listed here in its own order, starting with this first slot
		/// after IUnknown.
		/// </summary>
		nint I_ObjectAddress();

		/// <summary>
		/// I1 makes the bool a single byte where nonzero reads as true; the default bool marshaling
		/// is a four-byte BOOL, so removing the attribute would read the wrong size.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetVisible();

		void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsRequired();

		void SetIsRequired([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsReadOnly();

		void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1F585CA3-869B-42C0-B377-A9DFE5B6A03A")]
	public interface IRequiredModel : IAbstractObject
	{
		nint I_ObjectAddress();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetModelKind();

		void SetModelKind([MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// SetId and SetID differ only in letter case but are two separate methods with two vtable
		/// slots, and both positions are part of the layout.
		/// </summary>
		void SetId([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetID();

		void SetID([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsRequired();

		void SetIsRequired([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsReadOnly();

		void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IModelLink GetDefaultModelLink();

		void SetDefaultModelLink([MarshalAs(UnmanagedType.Interface)] IModelLink argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetFromTemplate();

		void SetFromTemplate([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The interface declares a getter for this flag but no setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsSystemModel();
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("65CA4634-8CEA-4C7F-8FFE-BFEE309ADD4C")]
	public interface IRequiredParameter : IAbstractObject
	{
		nint I_ObjectAddress();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetParameterName();

		void SetParameterName([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetParameterUnit();

		void SetParameterUnit([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetParameterType();

		void SetParameterType([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetVisible();

		void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsRequired();

		void SetIsRequired([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsReadOnly();

		void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefaultValue();

		void SetDefaultValue([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetFromTemplate();

		void SetFromTemplate([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// As with GetIsSystemModel, this flag has no matching setter here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSystemParameter();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefinitionType();

		void SetDefinitionType([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefinitionGUID();

		void SetDefinitionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("81C3A0BB-6B6F-45FD-87EB-DEBF87688364")]
	public interface IRequiredPartChoice : IAbstractObject
	{
		nint I_ObjectAddress();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();

		void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetVisible();

		void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

		void SetIsModified([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsReadOnly();

		void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsInternalID();

		void SetIsInternalID([MarshalAs(UnmanagedType.I1)] bool argValue);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("6C54358E-3AE0-445A-BE61-74F0C45D0414")]
	public interface IRequiredPartChoiceList : IAbstractObjectList, IAbstractObject
	{
		nint I_ObjectAddress();

		int Count();

		/// <summary>
		/// Add returns an int, and Delete and Get take an int index.
		/// </summary>
		int Add([MarshalAs(UnmanagedType.Interface)] IRequiredPartChoice argItem);

		void Delete(int argI);

		[return: MarshalAs(UnmanagedType.Interface)]
		IRequiredPartChoice Get(int argI);

		/// <summary>
		/// Find looks an entry up by its name string instead of by position.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IRequiredPartChoice Find([In][MarshalAs(UnmanagedType.BStr)] string argName);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("8ED3EC5B-EAE8-417D-A319-889CD724DBBE")]
	public interface ISubPartChoiceDataList : IAbstractObjectList, IAbstractObject
	{
		nint I_ObjectAddress();

		int Count();

		int Add([In][MarshalAs(UnmanagedType.Interface)] ISubPartChoiceData argItem);

		void Delete(int argI);

		/// <summary>
		/// Count_ISubPartChoiceDataList occupies its own slot after Delete, separate from Count, so
		/// neither can be dropped or merged without moving Get.
		/// </summary>
		int Count_ISubPartChoiceDataList();

		[return: MarshalAs(UnmanagedType.Interface)]
		ISubPartChoiceData Get(int argI);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1760F7BB-1554-4017-A53A-F8897A8D1802")]
	public interface ITopGroup : IGroup, IAbstractGroup, IAbstractItem, IGloballyIdentifiedObject, IAbstractObject
	{
		/// <summary>
		/// The declaration order here alone sets ITopGroup's vtable, whatever order the members
		/// have in the interfaces it derives from.
		/// </summary>
		nint I_ObjectAddress();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGUID();

		void SetGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetID();

		void SetID([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IAbstractGroup GetParentGroup();

		void SetParentGroup([MarshalAs(UnmanagedType.Interface)] IAbstractGroup argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IModelChoiceList ModelChoices();

		[return: MarshalAs(UnmanagedType.Interface)]
		IParameterList Parameters();

		[return: MarshalAs(UnmanagedType.Interface)]
		IComponentType ComponentTypes();

		[return: MarshalAs(UnmanagedType.Interface)]
		IParameter FindParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);

		int GetStateIndex();

		void SetStateIndex(int argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetItemNamingScheme();

		void SetItemNamingScheme([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IComponentSet GetComponentSet();

		void SetComponentSet([MarshalAs(UnmanagedType.Interface)] IComponentSet argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupList Groups();

		[return: MarshalAs(UnmanagedType.Interface)]
		IComponentDefinitionList ComponentDefinitions();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPath();

		/// <summary>
		/// The setter name keeps its spelling as declared; the slot position, not the name, is what
		/// the native side binds to, but managed callers must use this exact identifier.
		/// </summary>
		void SetPAth([MarshalAs(UnmanagedType.BStr)] string argValue);
	}
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("BFBA55BA-91F3-4958-9AD8-4B0945EA8F78")]
	public interface IUnifiedComponentValidator
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		rt_basic.IInterfaceList ValidateComponent([MarshalAs(UnmanagedType.Interface)] IComponentLibraryDocument argComponentLibraryDocument);

		void ValidatePcbLibrary([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argPcbSrvDoc, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argChecksResult, [In][MarshalAs(UnmanagedType.BStr)] string argDocumentName);

		void ValidateSchLibrary([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Lib argSch_Lib, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argChecksResult, [In][MarshalAs(UnmanagedType.BStr)] string argDocumentName);
	}
	/// <summary>
	/// Sequential layout with Pack = 8 keeps the fields in declaration order in the native
	/// structure, so reordering them changes which native field each string maps to.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct TItemLinkParameters
	{
		public string DoNotUse_GUID;

		public string DoNotUse_VaultGUID;

		public string DoNotUse_ItemGUID;

		public string DoNotUse_ItemLinkGUID;

		public string DoNotUse_FileName;

		public string DoNotUse_FileHash;

		public string DoNotUse_FileSize;

		public string DoNotUse_FileCaption;

		public string DoNotUse_State;
	}
	/// <summary>
	/// The byte backing keeps each value one byte wide, and the members take implicit values from
	/// 0, for example Text = 0 and Time = 16, giving 17 values.
	/// </summary>
	public enum TParameterType : byte
	{
		eParameterType_Text,
		eParameterType_Voltage,
		eParameterType_Current,
		eParameterType_Resistance,
		eParameterType_Conductance,
		eParameterType_Capacitance,
		eParameterType_Charge,
		eParameterType_Inductance,
		eParameterType_Power,
		eParameterType_Impedance,
		eParameterType_Frequency,
		eParameterType_Temperature,
		eParameterType_Decibels,
		eParameterType_Percent,
		eParameterType_Millimeters,
		eParameterType_Kilograms,
		eParameterType_Time
	}
	/// <summary>
	/// First and Last are constant copies of the end members, so a member added after
	/// eParameterType_Time stays outside this range until Last is changed.
	/// </summary>
	public static class TParameterTypeConsts
	{
		public const TParameterType First = TParameterType.eParameterType_Text;

		public const TParameterType Last = TParameterType.eParameterType_Time;
	}
	/// <summary>
	/// Two values: SchLib = 0 and PcbLib = 1.
	/// </summary>
	public enum TSystemModelKind : byte
	{
		eSystemModel_SchLib,
		eSystemModel_PcbLib
	}
	/// <summary>
	/// First = 0 and Last = 1 cover both TSystemModelKind members.
	/// </summary>
	public static class TSystemModelKindConsts
	{
		public const TSystemModelKind First = TSystemModelKind.eSystemModel_SchLib;

		public const TSystemModelKind Last = TSystemModelKind.eSystemModel_PcbLib;
	}
	/// <summary>
	/// Comment = 0 and Description = 1.
	/// </summary>
	public enum TSystemParameterKind : byte
	{
		eSystemParameter_Comment,
		eSystemParameter_Description
	}
	/// <summary>
	/// The range runs from Comment (0) to Description (1), both members inclusive.
	/// </summary>
	public static class TSystemParameterKindConsts
	{
		public const TSystemParameterKind First = TSystemParameterKind.eSystemParameter_Comment;

		public const TSystemParameterKind Last = TSystemParameterKind.eSystemParameter_Description;
	}
}
namespace Rt_ConstraintsManager.Interfaces
{
	/// <summary>
	/// Exposes two getters, one returning a board interface and one returning a server document.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("FEC2C458-743B-4B9E-846C-B7FBFD15621C")]
	public interface IConstraintsManagerServerDocumentHelper
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_Board GetBoard();

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_ClientServerInterface.IServerDocument GetParentPcbDocument();
	}
}
namespace Rt_CsvFile.Interfaces
{
	/// <summary>
	/// ICsvReader builds on ICsvBase and adds members for delimiter, quote and comment settings,
	/// opening and closing, field access, and moving between records.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("55F9FABE-FD94-4273-8008-4CDD88386F96")]
	public interface ICsvReader : ICsvBase
	{
		/// <summary>
		/// The delimiter is a BSTR string, while the quote and comment characters below are single
		/// char values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDelimiter();

		void SetDelimiter([In][MarshalAs(UnmanagedType.BStr)] string argValue);

		char GetQuoteChar();

		void SetQuoteChar(char argValue);

		char GetCommentChar();

		void SetCommentChar(char argValue);

		void Open();

		void Close();

		/// <summary>
		/// FieldCount gives the number of fields, which Fields reaches by integer position and
		/// FieldByName reaches by name.
		/// </summary>
		int FieldCount();

		[return: MarshalAs(UnmanagedType.Interface)]
		ICsvField Fields(int argIndex);

		[return: MarshalAs(UnmanagedType.Interface)]
		ICsvField FieldByName([In][MarshalAs(UnmanagedType.BStr)] string argFieldName);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetHeader();

		/// <summary>
		/// VariantBool is a two-byte VARIANT_BOOL in which true is -1, unlike the one-byte I1
		/// booleans used in the other interfaces, so changing the attribute to match them would
		/// misread the value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool GetEof();

		/// <summary>
		/// Next is declared with no arguments and no return value.
		/// </summary>
		void Next();
	}
}
