using System;
using Autofac;
using Melnotro.Requirements;
using Melnotro.Requirements.ServerModule;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    public partial class PluginFactory
    {
        /// <summary>
        /// Builds the plug-in's container and hands the host the requirements module it resolves,
        /// made with the host's client; the logger is set up first so a failure is recorded.
        /// </summary>
        public object InvokePluginFactory(IClient client)
        {
            try
            {
                Logger.Initialize("Requirements");
                container = Bootstrapper.Build();
                return container.Resolve<DXP.ServerModule>(new TypedParameter(typeof(IClient), client));
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw;
            }
        }
    }
}
