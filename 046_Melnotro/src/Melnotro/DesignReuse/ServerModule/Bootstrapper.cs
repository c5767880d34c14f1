/*
 * Builds the Autofac container for the module. The data provider and both UI layers register their
 * own services first. Then the reuse and notification services are added as singletons, so each
 * resolve from one container yields the same instance.
 */
using Melnotro.DesignReuse.Contracts.Services;
using Melnotro.DesignReuse.DataProvider;
using Melnotro.DesignReuse.ServerModule.Services;
using Melnotro.DesignReuse.UI;
using Melnotro.DesignReuse.UI.Old;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;

using Autofac;
using Rt_DesignReuse.Interfaces;

namespace Melnotro.DesignReuse.ServerModule
{
    public class Bootstrapper
    {
        public static IContainer Build()
        {
            var builder = new ContainerBuilder();

            DataProvider.BootstrapperBuilder.Register(builder);
            UI.Old.BootstrapperBuilder.Register(builder);
            UI.BootstrapperBuilder.Register(builder);

            // Singleton scope gives one NotificationService per container, and so one set of host
            // notification handlers, since that service registers them in its constructor.
            builder.RegisterType<DesignReuseService>()
                .As<IDesignReuseService>()
                .SingleInstance();

            builder.RegisterType<NotificationService>()
                .As<INotificationService>()
                .SingleInstance();

            return builder.Build();
        }
    }
}
