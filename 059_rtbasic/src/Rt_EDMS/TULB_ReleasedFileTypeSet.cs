using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The set of TULB_ReleasedFileType a request for a revision's data files asks for, kept as raw
    /// bytes as the native set is.
    /// </summary>
    public struct TULB_ReleasedFileTypeSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;

        public TULB_ReleasedFileTypeSet(params TULB_ReleasedFileType[] values)
        {
            RawData = Basic.SetConverter<TULB_ReleasedFileType>.SetToByteArray(values);
        }
    }
}
