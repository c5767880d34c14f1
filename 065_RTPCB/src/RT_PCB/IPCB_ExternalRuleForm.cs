using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_PCB
{
    /// <summary>
    /// The PCB server's editing form of one rule, embedded in another editor: it writes the edits
    /// made in it to its rule.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ExternalRuleForm : IExternalForm
    {
        void ApplyRuleChanges();
    }
}
