using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The set of TULB_ReleasedFileType a request for a revision's data files asks for, kept as raw
    /// bytes as the native set is; enumerated, it gives the types it holds.
    /// </summary>
    public struct TULB_ReleasedFileTypeSet : IEnumerable<TULB_ReleasedFileType>
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;

        public TULB_ReleasedFileTypeSet(params TULB_ReleasedFileType[] values)
        {
            RawData = Basic.SetConverter<TULB_ReleasedFileType>.SetToByteArray(values);
        }

        public IEnumerator<TULB_ReleasedFileType> GetEnumerator() =>
            ((IEnumerable<TULB_ReleasedFileType>)(RawData == null ? new TULB_ReleasedFileType[0] : Basic.SetConverter<TULB_ReleasedFileType>.ByteArrayToSet(RawData))).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
