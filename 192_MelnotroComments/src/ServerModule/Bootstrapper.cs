/*
 * Builds the Autofac container for the comments module. Core services are registered behind their
 * contracts as single instances, and the analytics monitor gets the constructor parameter scope
 * set to "Comments". The data provider and UI layers then add their own registrations to the same
 * builder before it is built.
 */
using System.Windows.Threading;
using Melnotro.Comments.ServerModule.Adapters;
using Melnotro.Comments.ServerModule.DocumentComments;
using Melnotro.Comments.ServerModule.Services;
using Melnotro.Comments.ServerModule.Settings;
using Melnotro.Comments.DataProvider;
using Melnotro.Comments.UI;
using Melnotro.Edp.Classes.Analytics;
using Autofac;

namespace Melnotro.Comments.ServerModule;

public class Bootstrapper
{
    public static IContainer Build()
    {
        var builder = new ContainerBuilder();
        builder.RegisterType<ProjectSettings>().As<Contracts.DataProvider.IProjectSettings>().SingleInstance();
        builder.RegisterType<CommentServiceAdapter>().As<Rt_Comments.Interfaces.ICommentService>().SingleInstance();
        builder.RegisterType<CommentDocumentService>().As<Contracts.Services.ICommentDocumentService>().SingleInstance();
        builder.RegisterType<CommentAppService>().As<Contracts.Services.ICommentAppService>().SingleInstance();
        builder.RegisterType<UserManagerService>().As<Contracts.Services.IUserManagerService>().SingleInstance();
        builder.RegisterType<AnalyticsMonitorService>().As<IAnalyticsMonitorService>().WithParameter("scope", "Comments").SingleInstance();
        builder.RegisterType<UserConnectionsProvider>().As<Contracts.IUserConnectionsProvider>().SingleInstance();
        builder.RegisterType<DesignScreenshotService>().As<Contracts.Services.IDesignScreenshotService>().SingleInstance();
        // Unlike the services above, the scheduler and CacheManager have no SingleInstance, so
        // Autofac creates a new object per resolve; CacheManager is resolved by its concrete type.
        builder.RegisterType<CurrentContextActionScheduler>().As<Contracts.Services.ICurrentContextActionScheduler>();
        builder.RegisterType<CacheManager>();

        // These run after the core registrations, so under Autofac's last-registration-wins rule
        // anything they register for the same contracts takes precedence.
        DataProvider.BootstrapperBuilder.Register(builder);
        UI.BootstrapperBuilder.Register(builder);

        return builder.Build();
    }
}
