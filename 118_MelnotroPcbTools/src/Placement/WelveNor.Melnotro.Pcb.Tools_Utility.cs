using System;
using Melnotro.Pcb.DataModel.Wrappers;
using DXP;
using PCBCore___OLE__coclasses_;
using RT_ClientServerInterface;

namespace Melnotro.Pcb.Tools.Placement
{
    public static class Utility
    {

        public const string ReportFileExtension = "REP";

        /// <summary>
        /// Pairs with ResetProcess and sets a system cursor by resource ID while work runs.
        /// </summary>
        public static void InitProcess()
        {
            WindowsAPI.SetCursor(WindowsAPI.LoadCursor(IntPtr.Zero, (IntPtr)32514));
        }

        public static void ResetProcess()
        {
            WindowsAPI.SetCursor(WindowsAPI.LoadCursor(IntPtr.Zero, (IntPtr)32512));
        }
    }
}
