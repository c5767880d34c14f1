/*
 * Declares the COM contract for a checker that measures the distance between two
 * IPCBDM_GeometricPrimitive objects and tests whether they overlap with clearance. Some variants
 * also report the layer and the two closest points through out parameters. Several methods take
 * clearance values as an unmanaged pointer plus a count instead of a managed array. Get/set pairs
 * expose the calculated minimum-distance points and a flag controlling whether locations are
 * calculated, and a region filter can be set and reset. As an IUnknown interface it is bound by
 * vtable order, so the two PrimPrimDistance_GetLayerAndLocation overloads occupy separate slots in
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;
using xPCBTypes;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.GeometricPrimitive;

namespace PCBDataModel.Interfaces.PrimPrimDistanceChecker;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("0B64E9DF-C79E-42D4-91B2-14F0EBF1ABB6")]
public interface IPCBDM_PrimPrimDistanceChecker : IPCBDM_Object
{
    IntPtr UID();

    TV7_Layer GetProperty_MinDistOnLayer();
    
    TCheckOptionsSet GetProperty_CheckOptions();

    int PrimPrimDistance([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, TCheckOptionsSet argCheckOptions);

    int PrimPrimDistance_GetLayer([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, out TV7_Layer argCheckLayer, [In] TCheckOptionsSet argCheckOptions);

    /// <summary>
    /// Adds three out parameters to the plain distance call: the layer checked and the two points
    /// defining the minimum distance.
    /// </summary>
    int PrimPrimDistance_GetLayerAndLocation([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, out TV7_Layer argCheckLayer, out TCoordPoint argMinDistPt1, out TCoordPoint argMinDistPt2, [In] TCheckOptionsSet argCheckOptions);

    /// <summary>
    /// argClearanceValues is a bare pointer passed beside argValueCount. The marshaller enforces
    /// neither element type nor length, so the two arguments must agree and the buffer must stay
    /// valid for the whole call.
    /// </summary>
    int PrimPrimDistance_GetLayerAndLocation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, IntPtr argClearanceValues, int argValueCount, out TV7_Layer argCheckLayer, out TCoordPoint argMinDistPt1, out TCoordPoint argMinDistPt2, [In] TCheckOptionsSet argCheckOptions);

    /// <summary>
    /// The overlap result is marshalled as a one-byte bool. The clearance buffer follows the same
    /// pointer-plus-count rule as the overload above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckPrimitivesOverlapWithClearance([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, IntPtr argClearanceValues, int argValueCount, TCheckOptionsSet argCheckOptions);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckPrimitivesOverlapWithClearance_GetLayer([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, IntPtr argClearanceValues, int argValueCount, out TV7_Layer argCheckLayer, TCheckOptionsSet argCheckOptions);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckPrimitivesOverlapWithClearance_GetLayerAndLocation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, IntPtr argClearanceValues, int argValueCount, out TV7_Layer argCheckLayer, out TCoordPoint argMinDistPt1, out TCoordPoint argMinDistPt2, TCheckOptionsSet argCheckOptions);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PrimitivesTouch([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, [MarshalAs(UnmanagedType.I1)] bool argCheckPadsOnNonSignalLayers);

    /// <summary>
    /// The two calculated points are exposed as separate get/set pairs, each passing a TCoordPoint
    /// by value.
    /// </summary>
    TCoordPoint GetCalculatedMinDistPt1();

    void SetCalculatedMinDistPt1(TCoordPoint argPoint);

    TCoordPoint GetCalculatedMinDistPt2();
    void SetCalculatedMinDistPt2(TCoordPoint argPoint);

    /// <summary>
    /// This flag crosses as a single byte in both the getter and the setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetDoCalculateMinDistLocation();

    void SetDoCalculateMinDistLocation([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Takes the filter rectangle by value along with an int clearance and a one-byte stop flag.
    /// ResetRegionFilterArea is the argument-free counterpart.
    /// </summary>
    void SetRegionFilterArea([In] TCoordRect argFilterRect, int argClearance, [MarshalAs(UnmanagedType.I1)] bool argStopOnViolation);
    void SetRegionClearance(int argClearance);
    void ResetRegionFilterArea();

    /// <summary>
    /// Unlike the other overlap checks, this one takes the layer as an input and a single int hole
    /// clearance instead of a clearance buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckPrimitivesOverlapWithClearanceForHole([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim1, [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_GeometricPrimitive argPrim2, TV7_Layer argCheckLayer, int argHoleClearance, TCheckOptionsSet argCheckOptions);
}
