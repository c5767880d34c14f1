using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_PCB
{
    /// <summary>
    /// The PCB server's forms that other editors embed: the editing form of a rule and the query
    /// expression form of a board (the Constraints Manager, part 039, asks the "PCB" server module
    /// for them).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ExternalRuleHost
    {
        IExternalForm GetRuleExternalForm(IPCB_Rule rule);

        IExternalForm GetRuleQueryExpressionForm(IPCB_Board board);
    }
}
