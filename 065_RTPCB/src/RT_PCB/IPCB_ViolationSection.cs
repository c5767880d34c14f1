/*
 * Declares the COM contract for a storage section that holds violation records as a binary section
 * of a structured storage file. Alongside import, export, save preparation and section naming, it
 * keeps three parallel lists: items (primitives), GUIDs and extended group indices. Each list has
 * a count, an indexed getter, an add method and, for GUIDs and extended indices, a separate Apply
 * step. Per-primitive owner indices are set, read back through out parameters, or removed.
 */
using System;
using RT_Parameters;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces.RT_FileIOServices;

namespace RT_PCB
{
	/// <summary>
	/// Method order defines the vtable slots after IUnknown, so members must not be reordered.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("DC7F0248-DB28-4D68-84CC-06E35FE0E5CA")]
	public interface IPCB_ViolationSection : IPCB_BinarySection
	{
		void PrepareToSave ();

		int GetState_RecordCount ();
		 
		/// <summary>
		/// Import_FromFile reports its outcome as a one-byte bool.
		/// </summary>
		[return: MarshalAs (UnmanagedType.I1)]
		bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

		void Export_ToFile();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_SectionName ();

		void SetState_SectionName ([In, MarshalAs(UnmanagedType.BStr)] string argName);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetProperty_Item(int argIndex);

		int GetProperty_ItemsCount();

		void SetItemAtPosition(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList GetState_Parameter ();

		void AddItem([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

		void Apply ();

		void SetState_StorageSection ([In, MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_StructuredStorage GetState_StorageSection ();

		void CloseSection ();

		void RegisterWithBoard ();

		/// <summary>
		/// GuidsCount, GetGUID, AddGUID and ApplyGUIDs follow the same count/get/add/apply shape as
		/// the extended index members below.
		/// </summary>
		int GuidsCount ();

		TPrimitiveGUID GetGUID (int argIndex);

		void AddGUID ([In] TPrimitiveGUID argData);

		void ApplyGUIDs ();

		[return: MarshalAs (UnmanagedType.I1)]
		bool NeedsToProcess ();

		void AddExtraPrimitive ([In, MarshalAs (UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

		void CollectExtraPrimitives ();

		void IndexExtraPrimitives ([In, MarshalAs (UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);

		int ExtendedIndexCount ();

		TReferenceToGroup GetExtendedIndex (int argIndex);

		void AddExtendedIndex ([In] TReferenceToGroup argData);

		void ApplyExtendedIndices ();

		void SetProperty_ItemsCount (int argCount);

		void SetIndexes ([In, MarshalAs (UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);

		/// <summary>
		/// The six indices come back through out parameters, which are written by the callee. Their
		/// values are meaningful only when the call returns without an exception.
		/// </summary>
		void GetIndexes ([In, MarshalAs (UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);

		void RemoveIndexes ([In, MarshalAs (UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

		int GetState_ViolationCount ();
	}
}
