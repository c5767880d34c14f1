/*
 * COM interface for an indexed list of points, each made of an X, a Y and a TV7_LayerWrapper. Each
 * field can be read or set through indexed getters and setters, or a whole point can be read at
 * once through GetPoint. Count gives the size, and AddPoint, RemovePoint and Clear change it. The
 * IUnknown layout makes member order the vtable order.
 */
using BaseImplementation_intf;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace Coordinates_intf
{
    [Guid("4454d6fa-0281-5a99-990a-68786cee439b")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICoordinatesImplementation : IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        int GetProperty_Count();
        TV7_LayerWrapper GetProperty_Layer(int argIndex);
        void SetProperty_Layer(int argIndex, [In] TV7_LayerWrapper argValue);
        int GetProperty_X(int argIndex);
        void SetProperty_X(int argIndex, [In] int argValue);
        int GetProperty_Y(int argIndex);
        void SetProperty_Y(int argIndex, [In] int argValue);
        void AddPoint(int argx, int argy, TV7_LayerWrapper argLayer);
        /// <summary>
        /// Only the callee fills the three out parameters, and nothing is sent in besides the
        /// index.
        /// </summary>
        void GetPoint([In] int argIndex,
            out int argx,
            out int argy,
            out TV7_LayerWrapper argLayer);
        void RemovePoint([In] int argIndex);
        void Clear();
    }
}
