/*
 * Declares the COM interface of a paste mask layer, which derives from the dielectric, physical
 * and general layer interfaces and from the PCB object interfaces. Each member is a new
 * redeclaration of an inherited one and none is added, so what the interface contributes is its
 * own GUID and a vtable that lists the whole inherited chain in order. That order runs from the
 * object members to name and kind, material and thickness, orientation and stack position, and
 * then the dielectric constant and loss tangent.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

/// <summary>
/// A caller that holds any layer can query for this GUID to get the paste mask view of it.
/// </summary>
[Guid("98a51e81-61d5-4c7d-89a8-546369c65171")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_PasteMaskLayer : ICMP_DielectricLayer, ICMP_PhysicalLayer, ICMP_Layer, ICMP_PCBObject, ICMP_Object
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

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetName();

	new void SetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	new TCMP_LayerKind GetLayerKind();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetIsOfKind([In] TCMP_LayerKind argKind);

	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetMaterialName();

	new void SetMaterialName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	new double GetThickness();

	new void SetThickness(double argValue);

	new TCMP_LayerOrientation GetLayerOrientation();

	new void SetLayerOrientation([In] TCMP_LayerOrientation argValue);

	/// <summary>
	/// GetParentStack and GetStackPosition are read-only, with no setters for the owning substack
	/// or the position.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new ICMP_SubStack GetParentStack();

	new int GetStackPosition();

	/// <summary>
	/// The dielectric constant and loss tangent are plain doubles with setters, and the interface
	/// places no range on them.
	/// </summary>
	new double GetDielectricConstant();

	new void SetDielectricConstant(double argValue);

	new double GetLossTangent();

	new void SetLossTangent(double argValue);
}
