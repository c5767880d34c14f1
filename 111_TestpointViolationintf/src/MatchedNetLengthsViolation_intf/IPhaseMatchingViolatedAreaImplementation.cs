/*
 * Declares a COM-callable contract, reached through IUnknown, that pairs a native wrapper pointer
 * with a managed wrapper object and exposes a layer, a length, an integer side value and a segment
 * list through get and set accessors, along with parameter-list import and export, segment
 * appending and a shape accessor.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using SafeListWrappers_intf;

namespace MatchedNetLengthsViolation_intf
{
    /// <summary>
    /// Native clients find this contract by this GUID. Because it derives only from IUnknown,
    /// member order fixes the vtable slots, so reordering or inserting members breaks existing
    /// callers.
    /// </summary>
    [Guid("bc44c87f-5146-58f3-b69b-332d3afcfe5b")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPhaseMatchingViolatedAreaImplementation : BaseImplementation_intf.IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag is marshalled as a single byte (I1), not as a four-byte Win32 BOOL.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        void InitAfterCreation();

        TV7_LayerWrapper GetProperty_Layer();

        double GetProperty_Length();

        int GetProperty_LongerSide();

        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        ISafeListWrapperPolySegment GetProperty_Segments();

        void SetProperty_Layer([In] TV7_LayerWrapper argValue);

        void SetProperty_Length([In] double argValue);

        void SetProperty_LongerSide([In] int argValue);

        /// <summary>
        /// The result is a one-byte boolean, and the prefix is passed as a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.I1)]
        bool Import_FromParameters_Shalow([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argPrefix, TUnit argDisplayUnit);

        void Export_ToParameters_Shalow([In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string argPrefix);

        void AddSegment([In] TPolySegment argSegment);

        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetShape();
    }
}
