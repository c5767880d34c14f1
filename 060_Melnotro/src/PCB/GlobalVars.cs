/*
 * Finds the PCB server module through the DXP client and keeps it in a static field, and
 * separately gets an agile PCB server interface by loading Advpcb.dll from the Melnotro system
 * path and calling its GetPCBServerAgile export. Both results are cached after the first non-null
 * lookup. Only the agile lookup is guarded by a lock.
 */
using System;
using DXP;
using RT_PCB;

namespace PCB
{
    public static class GlobalVars
    {
        private static readonly object lockObj = new object();
        private static IPCB_ServerInterface pcbServer;
        private static IPCB_ServerInterfaceAgile pcbServerAgile;

        /// <summary>
        /// A null result is not stored, because the ?? re-runs GetPcbServer on every access until
        /// the client and the "PCB" module exist.
        /// </summary>
        public static IPCB_ServerInterface PCBServer => pcbServer ?? (pcbServer = GetPcbServer());

        private static IPCB_ServerInterface GetPcbServer()
        {
            if (DXP.GlobalVars.Client == null) return null;
            var serverModule = DXP.GlobalVars.Client.GetServerModuleByName("PCB");
            if (serverModule == null) return null;
            return serverModule as IPCB_ServerInterface;
        }

        public static IPCB_ServerInterfaceAgile PCBServerAgile => pcbServerAgile ?? (pcbServerAgile = GetPcbServerAgile());

        private static IPCB_ServerInterfaceAgile GetPcbServerAgile()
        {
            // Returns null without touching the DLL while no client or "PCB" module exists, so
            // nothing is loaded too early.
            if (DXP.GlobalVars.Client?.GetServerModuleByName("PCB") == null) return null;
            lock (lockObj)
            {
                // Checking again inside the lock means that when two threads miss the cache
                // together, only one calls the export.
                if (pcbServerAgile != null)
                    return pcbServerAgile;

                string advpcbDllPath = System.IO.Path.Combine(Utils.MelnotroSystemPath, "Advpcb.dll");

                // A module that is already loaded is reused, and LoadLibrary runs only when that
                // handle lookup gives zero.
                IntPtr hModule = WindowsAPI.GetModuleHandle(advpcbDllPath);
                if (hModule == IntPtr.Zero)
                {
                    hModule = WindowsAPI.LoadLibrary(advpcbDllPath);
                }
                if (hModule == IntPtr.Zero)
                {
                    throw new Exception("Cannot load Advpcb.dll");
                }

                var func = (ExportGetPcbServerAgile)WindowsAPI.GetFunctionAddress(hModule, "GetPCBServerAgile", typeof(ExportGetPcbServerAgile));
                if (func == null)
                {
                    throw new Exception("Cannot find GetPCBServerAgile function.");
                }

                // The export gives an integer status and passes the interface out. A failing
                // status becomes an exception before the result is returned.
                int resultCode = func(out IPCB_ServerInterfaceAgile result);
                Utils.RaiseSafecallExceptionIfFailed(resultCode);
                return result;
            }
        }

        internal delegate int ExportGetPcbServerAgile(out IPCB_ServerInterfaceAgile result);
    }
}
