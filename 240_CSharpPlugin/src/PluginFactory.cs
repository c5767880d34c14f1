/*
 * Chooses which of two layer stack manager module builds to load for a client and returns a new
 * instance of it. InvokePluginFactory reads a boolean internal option through the global client's
 * options manager. RunLayerStackManager then loads the module assembly from a subfolder beside
 * this assembly and constructs its module type with the client.
 */
using DXP;
using RT_ClientServerInterface;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PluginFactory : IPluginFactory
    {
        private const string LegacyLsmMode = "PCB.RigidFlex.SubstackPlanning";

        private const string LegacyLsmModeDescription = "Use Legacy LSM from AD 19.0";

        /// <summary>
        /// Re-fetched on every access, so each check below queries GlobalVars.Client again.
        /// </summary>
        private static IInternalOptions Manager => GlobalVars.Client.GetInternalOptions();

        public object InvokePluginFactory(IClient client)
        {
            if (Manager is not null)
            {
                // A missing option, a false value, or no options manager all select the
                // LayerStackManager folder. Only an existing option that reads true selects
                // LayerStackManager2.
                if(!Manager.OptionExists(LegacyLsmMode))
                {
                    return RunLayerStackManager(client, legacy: true);
                }
                else
                {
                    if(!Manager.ReadBoolean(LegacyLsmMode))
                    {
                        return RunLayerStackManager(client, legacy: true);
                    }
                    else
                    {
                        return RunLayerStackManager(client);
                    }
                }
            }
            return RunLayerStackManager(client, legacy: true);
        }

        private object RunLayerStackManager(IClient client, bool legacy = false)
        {
            string assemblyPath = Path.Combine(legacy ? "LayerStackManager" : "LayerStackManager2", "Melnotro.LayerStackManager.Module.dll");
            // Resolved against this assembly's own folder, not the working directory.
            Assembly obj = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyPath));
            // The client is the only constructor argument, so the loaded type needs a matching
            // constructor.
            return Activator.CreateInstance(obj.GetType("Melnotro.LayerStackManager.Module.LayerStackManagerDxpModule"), client);
        }
    }
}
