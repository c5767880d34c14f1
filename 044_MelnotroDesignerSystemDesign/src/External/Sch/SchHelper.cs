/*
 * Finds the server module registered under a fixed name and loads library components through it.
 * If the first lookup returns null, the server is started once and looked up again. Both load
 * methods return null when the module is still missing or doesn't implement the server interface.
 */
using RT_ClientServerInterface;
using RT_Library;
using Rt_Schematic;

namespace Melnotro.Designer.SystemDesign.External.Sch
{
    internal static class SchHelper
    {
        private const string SchServerName = "SCH";

        private static IServerModule GetServerModule()
        {
            var module = Dxp.DxpHelper.GetServerModuleByName(SchServerName);
            if (module == null)
            {
                // The lookup is retried only once, so a server that still fails to register yields
                // null to callers instead of an exception.
                StartServer();
                module = Dxp.DxpHelper.GetServerModuleByName(SchServerName);
            }
            return module;
        }
        
        private static ISch_ServerInterface GetServer()
        {
            return GetServerModule() as ISch_ServerInterface;
        }

        internal static void StartServer()
        {
            Dxp.DxpHelper.StartServer(SchServerName);
        }
        
        internal static ISch_Component LoadComponentFromLibrary(string libReference, string libName)
        {
            return GetServer()?.LoadComponentFromLibrary(libReference, libName);
        }
        
        internal static ISch_Component LoadComponentFromLibrary(TLibIdentifierKind libIdentifierKind, string libIdentifier, string designItemId)
        {
            return GetServer()?.LoadComponent(libIdentifierKind, libIdentifier, designItemId);
        }
    }
}
