// Stands in for the native host program's client (RT_ClientServerInterface.IClient): its installed
// servers (--server <plugin.dll>), each known by its assembly's file name as the host knows a server by
// its name, and started when a plug-in asks for it (StartServer) the way the host loads a plug-in:
// DotNetSupport's CreateObject of its CSharpPlugin.PluginFactory, InvokePluginFactory, the module
// registered under its name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;

namespace Host
{
    public partial class HostClient
    {
        private readonly Dictionary<String, String> installedServers = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Installs the server of a plug-in file, under the file's name.</summary>
        public void InstallServer(String pluginPath) =>
            installedServers[Path.GetFileNameWithoutExtension(pluginPath)] = Path.GetFullPath(pluginPath);

        /// <summary>Loads an installed server's plug-in and registers its module; false when none is installed
        /// under that name or it could not be loaded.</summary>
        private Boolean StartInstalledServer(String name)
        {
            if (DotNetTools == null || !installedServers.TryGetValue(name, out var path))
                return false;
            try
            {
                var handle = DotNetTools.CreateObject(path, Program.PluginFactoryClass);
                var factory = handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle;
                if (!RegisterModule(Program.InvokePluginFactory(factory, this), out var moduleName))
                {
                    output.WriteLine($"Host: server {name} ({path}) returned no server module");
                    return false;
                }
                output.WriteLine($"Host: started server {name} as module {moduleName}");
                return true;
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: server {name} ({path}) could not be loaded: {Program.Describe(ex)}");
                return false;
            }
        }
    }
}
