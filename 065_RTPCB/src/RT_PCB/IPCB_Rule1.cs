using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule with its constraint data as text, and its priority set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Rule1 : IPCB_Rule, IPCB_Primitive
    {
        string GetState_Data();

        void SetState_Data(string argValue);

        void SetState_Priority(ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckExpression([MarshalAs(UnmanagedType.BStr)] string argExpression);

        void Import_FromParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
    }
}
