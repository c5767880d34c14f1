/*
 * Declares a COM map from Basic.TV7_Layer keys to int values. Its slot order and operations match
 * IPCB_LayerToColor, so changes to one layout usually belong in both.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9A03C1A2-84AE-4A43-A915-A7A86D092820")]
    public interface IPCB_LayerToCoord
    {
        int GetData([In] Basic.TV7_Layer argKey);

        void SetData([In] Basic.TV7_Layer argKey, [In] int argData);

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerToCoord argRight);

        void ReplicateTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerToCoord argRight);

        /// <summary>
        /// Returns a pointer-sized integer, 4 or 8 bytes depending on the process bitness.
        /// </summary>
        nint I_ObjectAddress();

        void Clear();

        int Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerValueIterator LayerIterator();

        /// <summary>
        /// EqualTo accepts only another IPCB_LayerToCoord, so comparing against a color map does
        /// not type-check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualTo([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerToCoord argOther);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Exists([In] Basic.TV7_Layer argLayer);
    }
}
