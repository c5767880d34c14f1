/*
 * Declares a COM map from Basic.TV7_Layer keys to uint values, with get and set, copy, replicate,
 * clear, count, an existence test, equality and an ILayerValueIterator. Its slots match
 * IPCB_LayerToCoord except for the value type.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F5F132A5-6F6B-4C3F-B880-72E23EE2714D")]
    public interface IPCB_LayerToColor
    {
        uint GetData([In] Basic.TV7_Layer argKey);

        void SetData([In] Basic.TV7_Layer argKey, [In] uint argData);

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerToColor argRight);

        void ReplicateTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerToColor argRight);

        /// <summary>
        /// nint is pointer-sized, so the address takes 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit one.
        /// </summary>
        nint I_ObjectAddress();

        void Clear();

        int Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerValueIterator LayerIterator();

        /// <summary>
        /// The one-byte I1 marshaling must match the native return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerToColor argOther);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Exists([In] Basic.TV7_Layer argLayer);
    }
}
