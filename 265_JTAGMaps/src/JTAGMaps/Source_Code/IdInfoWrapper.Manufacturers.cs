using System;
using System.Runtime.InteropServices;

namespace JTAGMaps.Source_Code
{
    partial class IdInfoWrapper
    {
        /// <summary>
        /// The manufacturer the ID-code library names for a manufacturer id (bit string); the
        /// library's list is freed once read.
        /// </summary>
        public string GetManufacturersName(String manId)
        {
            IntPtr list = NativeMethods.GetManufacturerList(manId);
            if (list == IntPtr.Zero)
            {
                return null;
            }
            try
            {
                return Marshal.PtrToStringAnsi(list);
            }
            finally
            {
                NativeMethods.FreeManufacturerList(list);
            }
        }
    }
}
