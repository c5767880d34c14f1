using System;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_ParameterList
{
    /// <summary>
    /// Host parameter list in its narrow (ANSI) form. Slots whose names start with DoNotUse_ keep the vtable order; the number at the end is the slot. Callers read and write values through IWideParameterList.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterList
    {
        void Clear();

        void BeginFastParamList();

        void EndFastParamList();

        void DoNotUse_SetState_FromString_3();

        void DoNotUse_SetState_Parameter_4();

        void DoNotUse_SetState_RemoveParameter_5();

        void DoNotUse_GetState_Parameter_6();

        void CopyToPChar([MarshalAs(UnmanagedType.LPStr)] StringBuilder argP, int argLength);

        int Length();

        void DoNotUse_AsAnsiString_9();

        void DoNotUse_AsString_10();

        void SetState_FromPChar(IntPtr argP);

        void DoNotUse_Append_12();

        void DoNotUse_ReadFromStream_13();

        void DoNotUse_WriteToStream_14();

        void ReadFromIStream([MarshalAs(UnmanagedType.Interface)] IStream argStream, int argSize);

        void WriteToIStream([MarshalAs(UnmanagedType.Interface)] IStream argStream, int argSize);

        void DoNotUse_AddCR_17();

        void CopyTo([MarshalAs(UnmanagedType.Interface)] IParameterList argDestination);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Modified();

        void Set_Modified([MarshalAs(UnmanagedType.I1)] bool argValue);

        void DoNotUse_GetHash_21();
    }
}
