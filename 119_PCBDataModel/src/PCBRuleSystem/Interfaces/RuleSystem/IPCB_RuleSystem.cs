/*
 * Declares the COM-visible rule system entry point, which hands back an expression engine for a
 * data model supplied by the caller. Both the model and the engine cross as COM interface
 * pointers.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.DataModel;
using PCBRuleSystem.Interfaces.ExpressionEngine;

namespace PCBRuleSystem.Interfaces.RuleSystem
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C2546245-CC6B-42FE-9645-F4AA48136205")]
    public interface IPCB_RuleSystem
    {
        /// <summary>
        /// The data model is passed on each call rather than stored on the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ExpressionEngine GetExpressionEngine([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_DataModel argDataModel);
    }
}
