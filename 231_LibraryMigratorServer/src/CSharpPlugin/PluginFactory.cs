using System.Runtime.InteropServices;
using LibraryMigrator.Infrastructure.InversionOfControl;
using LibraryMigrator.Server;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The library migrator plug-in's start: the host creates it by name and hands it its client; it
    /// gives the module the plug-in's container builds.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            var container = new DependencyContainer();
            Bootstrapper.Initialize(container);
            return container.Resolve<LibraryMigratorServerModule>();
        }
    }
}
