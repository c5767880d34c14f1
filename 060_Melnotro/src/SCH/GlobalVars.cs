/*
 * Finds the schematic "SCH" server module through the DXP client and caches it. Both the schematic
 * server interface and notification dispatch come from that one cached module. The agile schematic
 * interface is loaded from AdvSch.dll in the Melnotro system path by calling its GetSchServerAgile
 * export under a lock. Every cache fills only once a lookup returns non-null.
 */
using System;
using System.ComponentModel.Composition;
using DXP;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace SCH
{
    public static class GlobalVars
    {
        private static readonly object lockObj = new object();
        private static IServerModule schServerModule;
        private static ISch_ServerInterface schServer;
        private static ISch_ServerInterfaceAgile schServerAgile;

        public static ISch_ServerInterface SchServer => schServer ?? (schServer = GetSchServer());


        /// <summary>
        /// A null module is not stored, so the lookup is repeated on each access until the client
        /// can supply "SCH".
        /// </summary>
        private static IServerModule SchServerModule => schServerModule ?? (schServerModule = GetSchServerModule());

        /// <summary>
        /// Does nothing when there is no client or no schematic module. Otherwise it sends the
        /// notification on behalf of that module.
        /// </summary>
        public static void DispatchNotification(INotification notification)
        {
            if ((!(DXP.GlobalVars.Client is { } client)) || (!(SchServerModule is { } schModule))) return;
            client.DispatchNotification(schModule, notification);
        }

        /// <summary>
        /// This public lookup goes to the client every time and bypasses the cached
        /// SchServerModule.
        /// </summary>
        public static IServerModule GetSchServerModule()
        {
            return DXP.GlobalVars.Client?.GetServerModuleByName("SCH");
        }

        private static ISch_ServerInterface GetSchServer()
        {
            // The same module object is cast to the server interface, giving null when it does not
            // implement it.
            return SchServerModule as ISch_ServerInterface;
        }

        public static ISch_ServerInterfaceAgile SchServerAgile => schServerAgile ?? (schServerAgile = GetSchServerAgile());

        private static ISch_ServerInterfaceAgile GetSchServerAgile()
        {
            if (SchServerModule == null) return null;
            lock (lockObj)
            {
                // A second check inside the lock stops two threads that both missed the cache from
                // calling the export twice.
                if (schServerAgile != null)
                    return schServerAgile;

                string advschDllPath = System.IO.Path.Combine(Utils.MelnotroSystemPath, "AdvSch.dll");

                // An already loaded AdvSch.dll is reused, and LoadLibrary runs only if no handle
                // is found.
                IntPtr hModule = WindowsAPI.GetModuleHandle(advschDllPath);
                if (hModule == IntPtr.Zero)
                {
                    hModule = WindowsAPI.LoadLibrary(advschDllPath);
                }
                if (hModule == IntPtr.Zero)
                {
                    throw new Exception("Cannot load AdvSch.dll");
                }

                var func = (ExportGetSchServerAgile)WindowsAPI.GetFunctionAddress(hModule, "GetSchServerAgile", typeof(ExportGetSchServerAgile));
                if (func == null)
                {
                    throw new Exception("Cannot find GetSchServerAgile function.");
                }

                func(out ISch_ServerInterfaceAgile result);
                return result;
            }
        }

        internal delegate int ExportGetSchServerAgile(out ISch_ServerInterfaceAgile result);
    }
}
