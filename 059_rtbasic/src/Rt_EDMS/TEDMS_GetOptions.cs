using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The set of TEDMS_GetOption a vault get request is made with, kept as raw bytes as the native
    /// set is. eGO_ContextItems and eGO_WorkflowUrl are the one-option sets that requests combine
    /// with |.
    /// </summary>
    public struct TEDMS_GetOptions
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;

        public static readonly TEDMS_GetOptions eGO_ContextItems = new TEDMS_GetOptions(TEDMS_GetOption.eGO_ContextItems);
        public static readonly TEDMS_GetOptions eGO_WorkflowUrl = new TEDMS_GetOptions(TEDMS_GetOption.eGO_WorkflowUrl);

        public TEDMS_GetOptions(params TEDMS_GetOption[] values)
        {
            RawData = Basic.SetConverter<TEDMS_GetOption>.SetToByteArray(values);
        }

        public static TEDMS_GetOptions operator |(TEDMS_GetOptions left, TEDMS_GetOptions right)
        {
            TEDMS_GetOptions result = new TEDMS_GetOptions();
            if (left.RawData != null || right.RawData != null)
                Basic.SetConverter<TEDMS_GetOption>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public TEDMS_GetOption[] GetValues() => Basic.SetConverter<TEDMS_GetOption>.ByteArrayToSet(RawData);

        public void Set(TEDMS_GetOption value) => Basic.SetConverter<TEDMS_GetOption>.SetValue(value, ref RawData);

        public bool ContainsValue(TEDMS_GetOption value) => Basic.SetConverter<TEDMS_GetOption>.ContainsValue(value, RawData);
    }
}
