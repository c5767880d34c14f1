/*
 * Returns the library interface and the device sheet manager from EDP.Utils, first starting the
 * matching server module through the resolved IClient when it is absent; both return null when no
 * IClient is registered.
 */
using RT_IntegratedLibrary;
using RT_LibraryInterface;

namespace Melnotro.Sch.Core.Utils
{
    public static class EdpUtils
    {
        public static ILibraryInterface GetLibraryInterface()
        {
            var client = Base.Utils.IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            if (client == null)
            {
                return null;
            }

            // The server is started only after a first lookup returns null, then the lookup is
            // repeated once; the result may still be null.
            var netIL = EDP.Utils.GetLibraryInterface();
            if (netIL == null)
            {
                Base.Utils.ContextSwitcher.MainContextSync(() =>
                {
                    if (client.GetServerModuleByName("LibraryInterface") == null)
                    {
                        client.StartServer("LibraryInterface");
                    }
                });

                netIL = EDP.Utils.GetLibraryInterface();
            }

            return netIL;
        }

        public static IDeviceSheetManager GetDeviceSheetManager()
        {
            var client = Base.Utils.IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            if (client == null)
            {
                return null;
            }

            // Unlike GetLibraryInterface, the module check runs on every call before the lookup.
            Base.Utils.ContextSwitcher.MainContextSync(() =>
            {
                if (client.GetServerModuleByName("IntegratedLibrary") == null)
                {
                    client.StartServer("IntegratedLibrary");
                }
            });

            return EDP.Utils.GetDeviceSheetManager();
        }
    }
}
