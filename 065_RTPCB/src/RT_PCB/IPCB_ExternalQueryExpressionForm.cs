using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_PCB
{
    /// <summary>
    /// The PCB server's query expression editor, embedded in another editor: its expression text
    /// and whether it may be edited.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ExternalQueryExpressionForm : IExternalForm
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_QueryExpression();

        void SetState_QueryExpression([MarshalAs(UnmanagedType.BStr)] string value);

        void SetState_ReadOnly(bool value);
    }
}
