/*
 * Declares a COM interface over a set of named parameters. Parameters can be added, looked up,
 * read, set and removed by name or by int index, and the whole set can be copied to or from an
 * IPCB_ParameterList. Further calls switch between variants by index, name, unique ID, current or
 * default, and report the variant count, index, name and ID. Several name-based operations also
 * come in Try forms that report their outcome in a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("6EFF3E4A-F2F2-47D3-A8E0-33711E45573D")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_PrimitiveParameters
{
	void AddOrSetParameter([In][MarshalAs(UnmanagedType.Interface)] IPCB_Parameter argParameter);

	void AddParameter([In][MarshalAs(UnmanagedType.Interface)] IPCB_Parameter argParameter);

	int Count();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_ParameterList ExportToList();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Parameter FindParameterByName([In] string argName);

	TParameterAppurtenance GetAppurtenance();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsCurrentVariant();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsDefaultVariant();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsFullyInherited();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsFullyInheritedAllVariants();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Parameter GetParameterByIndex(int argIndex);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPCB_Parameter GetParameterByName([In] string argName);

	string GetValueByName([In] string argName);

	/// <summary>
	/// Both the name and the fallback default cross as [In] strings, so the native side receives
	/// copies and nothing flows back into them.
	/// </summary>
	string GetValueByNameDef([In] string argName, [In] string argDefault);

	int GetVariantCount();

	int GetVariantIndex();

	string GetVariantName();

	string GetVariantUniqueID();

	void ImportFromList([In][MarshalAs(UnmanagedType.Interface)] IPCB_ParameterList argParameters);

	void NewValueByName([In] string argName, [In] string argValue);

	void RemoveAllParameters();

	void RemoveAllParametersAndVariants();

	void RemoveByIndex(int argIndex);

	void RemoveByName([In] string argName);

	void SetIsFullyInherited([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetIsFullyInheritedAllVariants([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetOrNewValueByName([In] string argName, [In] string argValue);

	void SetParameter([In][MarshalAs(UnmanagedType.Interface)] IPCB_Parameter argParameter);

	void SetValueByName([In] string argName, [In] string argValue);

	void SwitchAppurtenance(TParameterAppurtenance argValue);

	void SwitchToCurrentVariant();

	void SwitchToDefaultVariant();

	/// <summary>
	/// The variant is chosen by a plain int with no range visible here; GetVariantCount and
	/// GetVariantIndex report ints on the same scale that a caller can compare against.
	/// </summary>
	void SwitchToVariantByIndex(int argIndex);

	void SwitchToVariantByName([In] string argVariantName);

	void SwitchToVariantByUniqueID([In] string argUniqueID);

	/// <summary>
	/// The out string is produced on the native side as a BSTR and copied into a managed string
	/// after the call returns. The one-byte bool return carries the outcome separately from that
	/// value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool TryGetValueByName([In] string argName, out string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool TryNewValueByName([In] string argName, [In] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool TryRemoveByName([In] string argName);

	[return: MarshalAs(UnmanagedType.I1)]
	bool TrySetValueByName([In] string argName, [In] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool TrySwitchToNextVariant();
}
