using RT_ClientServerInterface;
using System.Runtime.InteropServices;
using Melnotro.VersionControl.Contracts;
using Melnotro.VersionControl.Contracts.Interfaces;
using IoC = Melnotro.VersionControl.Contracts.IoC;

namespace CSharpPlugin
{
    /// <summary>
    ///     Plugin factory.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface( ClassInterfaceType.None )]
    public class PluginFactory
    {
        /// <summary>
        ///   Called by the platform to invoke the plugin factory.
        /// </summary>
        /// <param name="client">Client instance passed in.</param>
        /// <returns>COM instance of the version control server module</returns>
        public object InvokePluginFactory( IClient client )
        {
            // The client argument is never read here; host services come from GlobalVars during
            // initialization, which must run before the resolve below.
            Melnotro.VersionControl.Bootstrapper.Initialize( IoC.Container.Instance );

            // This returns the same module instance the bootstrapper resolved, because it was
            // registered with container lifetime.
            return IoC.Container.Resolve<IVersionControlServerModule>();
        }
    }
}
