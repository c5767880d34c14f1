/*
 * Gets the configurator manager interface from a native DLL and returns null when the library or
 * its export can't be had. The module handle is cached in a static field after the first
 * GetModuleHandle or LoadLibrary succeeds. The export is still looked up on every call.
 */
using System;
using CViews = RT_ComponentConfigurator;

namespace Melnotro.WorkspaceManager.Core
{
    public static class ComponentConfigurator
    {
        private delegate int GetConfiguratorManagerFunction(out CViews.IConfiguratorManager manager);
        private static IntPtr gvCMHandle = IntPtr.Zero;

        public static CViews.IConfiguratorManager GetConfiguratorManager()
        {
            if (gvCMHandle == IntPtr.Zero)
            {
                gvCMHandle = WindowsApi.GetModuleHandle(@"ComponentConfiguratorManager.DLL");
                if (gvCMHandle == IntPtr.Zero)
                {
                    gvCMHandle = WindowsApi.LoadLibrary(@"ComponentConfiguratorManager.DLL");
                }

                if (gvCMHandle == IntPtr.Zero)
                {
                    return null;
                }
            }

            var fn = WindowsApi.GetFunctionByName<GetConfiguratorManagerFunction>(gvCMHandle, "GetConfiguratorManager");
            if (fn == null)
            {
                return null;
            }

            fn(out var result);
            return result;
        }
    }
}
