/*
 * Lets a long routing run be cancelled with Esc while the host main window is in front. Start runs
 * ProcessAbort on a background thread, which polls every 100 ms, kills the external process on
 * request and records that in isAborted for ThrowIfAborted. Every check ends in Throw, which first
 * undoes the board held in UndoBoard and then raises OperationCanceledException.
 */
using System;
using System.Diagnostics;
using System.Threading;
using DXP;
using PCB;

namespace ActiveRoute
{
    internal class AbortWorker
    {
        private static volatile UIntPtr mainWindow;
        public static IPCB_Board UndoBoard { get; set; }

        static AbortWorker()
        {
            // The handle is read once, in the static constructor, so Esc counts only while this
            // window has focus.
            mainWindow = (UIntPtr)(ulong)IClientHelper.GetRealMainWindowHandle(DXP.GlobalVars.Client).ToInt64();            
        }

        internal static AbortWorker Start(Process proc)
        {
            AbortWorker worker = new AbortWorker();

            Thread watchThread = new Thread(worker.ProcessAbort);
            watchThread.Start(proc);

            return worker;
        }

        internal static void ThrowIfRequested()
        {            
            Throw(IsAbortRequested());
        }

        internal static void ThrowIfExternal(string filename)
        {
            // A missing file is treated like a cancellation, with the same undo and exception.
            Throw(!System.IO.File.Exists(filename));
        }

        private static bool IsAbortRequested()
        {
            return (Utils.IsEscPressed() && (Utils.GetForegroundWindow() == mainWindow));
        }

        private volatile bool isAborted;

        internal void ThrowIfAborted()
        {
            Throw(isAborted);
        }

        private static void Throw(bool raise)
        {
            if (raise)
            {
                if (UndoBoard != null)
                {
                    UndoBoard.DoUndo();
                    // Cleared after the undo so a later throw cannot undo the same board twice.
                    UndoBoard = null;
                }

                throw new OperationCanceledException();
            }
        }

        private void ProcessAbort(object obj)
        {
            isAborted = false;

            try
            {
                Process process = obj as Process;
                if (process == null)
                    return;

                // Ends when the process exits or after a kill, since isAborted is then true on the
                // next pass.
                while (true)
                {
                    Thread.Sleep(100);

                    if (isAborted || process.HasExited)
                        break;

                    // Assigns isAborted and tests it in one step; the process is killed at most
                    // once, because the loop then breaks.
                    if ((isAborted = IsAbortRequested()) == true)
                        process.Kill();
                }
            }
            catch (Exception)
            {
                // Ignore errors and return immediately.
            }
        }
    }
}
