using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The set of TEDMS_VaultFlag a vault request is made with, kept as raw bytes as the native set
    /// is. The default value is the empty set. eVF_SOAP and eVF_AsyncComms are the one-flag sets
    /// that requests combine with |.
    /// </summary>
    public struct TEDMS_VaultFlags
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;

        public static readonly TEDMS_VaultFlags eVF_SOAP = new TEDMS_VaultFlags(TEDMS_VaultFlag.eVF_SOAP);
        public static readonly TEDMS_VaultFlags eVF_AsyncComms = new TEDMS_VaultFlags(TEDMS_VaultFlag.eVF_AsyncComms);

        public TEDMS_VaultFlags(params TEDMS_VaultFlag[] values)
        {
            RawData = Basic.SetConverter<TEDMS_VaultFlag>.SetToByteArray(values);
        }

        public static TEDMS_VaultFlags operator |(TEDMS_VaultFlags left, TEDMS_VaultFlags right)
        {
            TEDMS_VaultFlags result = new TEDMS_VaultFlags();
            if (left.RawData != null || right.RawData != null)
                Basic.SetConverter<TEDMS_VaultFlag>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TEDMS_VaultFlag value)
        {
            Basic.SetConverter<TEDMS_VaultFlag>.SetValue(value, ref RawData);
        }

        public bool ContainsValue(TEDMS_VaultFlag value) => Basic.SetConverter<TEDMS_VaultFlag>.ContainsValue(value, RawData);
    }
}
