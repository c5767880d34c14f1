/*
 * Registers the reuse items providers manager in an Autofac container as one shared instance
 * behind its interface.
 */
using Autofac;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.DataProvider.DataProviders;

namespace Melnotro.DesignReuse.DataProvider
{
    public class BootstrapperBuilder
    {
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ReuseItemsProvidersManager>().As<IReuseItemsProvidersManager>().SingleInstance();
        }
    }
}
