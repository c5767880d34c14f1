/*
 * Declares the COM interface of a pad, a stack primitive with a location, rotation, visibility,
 * net, start and end layers, top and bottom solder mask expansion and tenting, a name and a
 * plating flag. The members from its base interfaces are redeclared with new among the pad's own
 * members, because the vtable follows this declaration order exactly. Inserting or reordering any
 * member shifts every later slot and breaks native callers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

[Guid("7636eaf6-eca5-4ea3-8e58-4055893127ec")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_Pad : ICMP_StackPrimitive, ICMP_Primitive, ICMP_PCBObject, ICMP_Object
{
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetHandle();

	new void SetHandle([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetObjectKind();

	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_Object GetParentObject();

	new IntPtr GetTag();

	new void SetTag(IntPtr argValue);

	new void SetParentObject([In][MarshalAs(UnmanagedType.Interface)] ICMP_Object argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_Object GetTopParent();

	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_Object Clone();

	new void CopyFrom([In][MarshalAs(UnmanagedType.Interface)] ICMP_Object argSourceObject);

	new ulong GetId();

	TCMP_Point GetLocation();

	void SetLocation([In] TCMP_Point argValue);

	double GetRotation();

	void SetRotation(double argValue);

	/// <summary>
	/// Bools here are marshalled as I1 on both return values and parameters, so native code reads
	/// and writes a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetVisible();

	void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_Net GetNet();

	void SetNet([In][MarshalAs(UnmanagedType.Interface)] ICMP_Net argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_Layer GetStartLayer();

	void SetStartLayer([In][MarshalAs(UnmanagedType.Interface)] ICMP_Layer argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_Layer GetEndLayer();

	void SetEndLayer([In][MarshalAs(UnmanagedType.Interface)] ICMP_Layer argValue);

	/// <summary>
	/// These four methods convert points and angles between the pad's local frame and world
	/// coordinates, each in one direction.
	/// </summary>
	TCMP_Point GetWorldPoint([In] TCMP_Point argLocalPoint);

	TCMP_Point GetLocalPoint([In] TCMP_Point argWorldPoint);

	double GetWorldRotation([In] double argLocalRotation);

	double GetLocalRotation([In] double argWorldRotation);

	/// <summary>
	/// GetBoundingRect, GetDescription and GetGeometry are again redeclared with new, so they
	/// occupy the slots after the transform methods and before the mask members.
	/// </summary>
	new TCMP_Rect GetBoundingRect();

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetDescription();

	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_StackGeometry GetGeometry();

	/// <summary>
	/// Solder mask expansion and tenting are stored separately for the top and bottom sides, and
	/// each side has its own getter and setter.
	/// </summary>
	double GetSolderMaskExpansionTop();

	void SetSolderMaskExpansionTop(double argValue);

	double GetSolderMaskExpansionBottom();

	void SetSolderMaskExpansionBottom(double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsTentedTop();

	void SetIsTentedTop([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsTentedBottom();

	void SetIsTentedBottom([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetName();

	void SetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetIsPlated();

	void SetIsPlated([MarshalAs(UnmanagedType.I1)] bool argValue);
}
