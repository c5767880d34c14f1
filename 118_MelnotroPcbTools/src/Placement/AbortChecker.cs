/*
 * Lets a long-running operation poll the thread's Windows message queue for the Escape key so the
 * user can cancel it. When the user confirms, it sets the system-aborted flag on the global
 * variables object from the data model entry point. CheckAbort empties the whole queue and sends
 * every message except Escape key-downs on to its window. CheckAbortOnce removes at most one
 * key-down message per call and beeps for any key other than Escape.
 */
using Melnotro.Edp.Interfaces;
using System;
using System.Media;
using System.Windows.Forms;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Tools.Placement
{
    public static class AbortChecker
    {
        private static object GetGlobalVariables()
        {
            return Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables();
        }

        private static bool GetSystemAborted()
        {
            // The object is typed dynamic, so GetSystemAborted is bound at run time, and a missing
            // member throws only when this line runs.
            dynamic lGlobalVariables = GetGlobalVariables();
            return lGlobalVariables.GetSystemAborted();
        }

        private static void SetSystemAborted(bool value)
        {
            dynamic lGlobalVariables = GetGlobalVariables();
            lGlobalVariables.SetSystemAborted(value);
        }

        private static bool ConfirmNoYes(string text)
        {
            return DXP.Utils.ConfirmNoYes(text);
        }

        public static void CheckAbort()
        {
            // An abort that is already set returns at once, leaving the queue alone and asking no
            // second time.
            if (GetSystemAborted())
                return;

            DXP.WindowsAPI.MSG lMsg = new DXP.WindowsAPI.MSG();

            // A zero window handle and a 0–0 filter match any message for this thread, and the
            // final 1 removes it, so the loop runs until the queue is empty.
            while (DXP.WindowsAPI.PeekMessage(ref lMsg, new IntPtr(0), 0, 0, 1))
            {
                // A removed message would be lost, so every message that is not an Escape key-down
                // is sent straight to its window.
                if ((lMsg.message == 0x100) || (lMsg.message == 0x104)) // WM_KEYDOWN || WM_SYSKEYDOWN 
                {
                    // For a key-down message, wParam holds the virtual-key code.
                    if (lMsg.wParam.ToInt32() == (int) Keys.Escape)
                    {
                        // Choosing No leaves the flag as it was, and the Escape key-down is still
                        // used up rather than sent on.
                        if (ConfirmNoYes("Confirm Abort Process"))
                            SetSystemAborted(true);
                    }
                    else
                       DXP.WindowsAPI.SendMessage((IntPtr)lMsg.hwnd, lMsg.message, (IntPtr)lMsg.wParam, (IntPtr)lMsg.lParam);
                }
                else
                    DXP.WindowsAPI.SendMessage((IntPtr)lMsg.hwnd, lMsg.message, (IntPtr)lMsg.wParam, (IntPtr)lMsg.lParam);
            }
        }

       public static void CheckAbortOnce()
        {
            // Unlike CheckAbort, this method does not check the flag first, so Escape asks again
            // even after an abort.
            DatamodelCompatibility_intf.IGlobalVariables lGlobalVariables = Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables();
            
            DXP.WindowsAPI.MSG lMsg = new DXP.WindowsAPI.MSG();
            // Because of the short-circuit, the system-key peek runs only when no plain key-down
            // was found, and messages of any other kind stay queued.
            if (DXP.WindowsAPI.PeekMessage(ref lMsg, new IntPtr(0), 0x100, 0x100, 1) || // WM_KEYDOWN 
                DXP.WindowsAPI.PeekMessage(ref lMsg, new IntPtr(0), 0x104, 0x104, 1))   // WM_SYSKEYDOWN 
            {
                if (lMsg.wParam.ToInt32() == (int) Keys.Escape)
                {
                    if (DXP.Utils.ConfirmNoYes("Confirm Abort Process"))
                        lGlobalVariables.SetSystemAborted(true);
                }
                else
                {
                    DXP.WindowsAPI.SendMessage((IntPtr)lMsg.hwnd, lMsg.message, (IntPtr)lMsg.wParam, (IntPtr)lMsg.lParam);
                    // The beep tells the user that a key other than Escape was pressed while the
                    // operation is busy.
                    SystemSounds.Beep.Play();
                }
            }
        }
    }
}
