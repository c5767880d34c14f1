/*
 * Registers the license views' services and view models with an Autofac container builder, each as
 * a single shared instance. One Messenger is created up front and registered as the IMessenger
 * instance, so every resolve returns that same object. The store service is registered only under
 * a name and then wrapped by an analytics decorator, which takes the analytics monitor from the
 * container. If the builder is null, the null-conditional operator turns every registration into a
 * no-op.
 */
using Melnotro.Edp.Classes.Analytics;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.LicenseRequest;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.License.FrameViews.ViewModels;
using Melnotro.License.FrameViews.ViewModels.Licensing;
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;
using Melnotro.License.FrameViews.ViewModels.SignIn;
using Autofac;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using RT_LicenseManagement;

namespace Melnotro.License.FrameViews.Bootstrap;

internal static class ContainerServiceProvider
{
    public static void Register(ContainerBuilder builder)
    {
        var messenger = new Messenger();

        builder?.RegisterInstance(messenger)
                .As<IMessenger>()
                .SingleInstance();

        // The constructor parameter named scope is fixed to the string LicenseManagement, and its
        // other parameters come from the container.
        builder?.RegisterType<AnalyticsMonitorService>()
                .WithParameter("scope", "LicenseManagement")
                .As<IAnalyticsMonitorService>()
                .SingleInstance();

        builder?.RegisterType<Repository>()
                .As<IRepository>()
                .SingleInstance();

        // Both part view models register as IContentPartViewModel, so resolving all of them yields
        // both, while a single resolve returns the last one registered.
        builder?.RegisterType<LicensesListViewModel>()
                .As<IContentPartViewModel>()
                .SingleInstance();

        // Exposed under two interfaces, and SingleInstance makes both resolve to one shared
        // object.
        builder?.RegisterType<MelnotroAccountViewModel>()
                .As<IContentPartViewModel, IMelnotroAccountViewModel>()
                .SingleInstance();

        builder?.RegisterType<LicensingViewModel>()
                .As<IContentViewModel, ILicensingViewModel>()
                .SingleInstance();

        builder?.RegisterType<SignInViewModel>()
                .As<IContentViewModel>()
                .SingleInstance();

        builder?.RegisterType<LicenseMainViewModel>()
                .As<IMainViewModel>()
                .SingleInstance();

        // Because it is registered only under this name, it is not resolvable as plain
        // IMelnotroStoreService; the decorator below looks it up by this key.
        builder?.RegisterType<MelnotroStoreService>()
                .Named<IMelnotroStoreService>(nameof(MelnotroStoreService))
                .SingleInstance();

        // Autofac resolves the named inner service and wraps it in the analytics decorator, and
        // this registration answers unnamed IMelnotroStoreService requests.
        builder?.RegisterDecorator<IMelnotroStoreService>((c, inner) =>
            new MelnotroStoreServiceAnalyticsDecorator(inner, c.Resolve<IAnalyticsMonitorService>()), nameof(MelnotroStoreService));

        builder?.RegisterType<MelnotroStoreFacade>()
                .As<IMelnotroStoreFacade>()
                .SingleInstance();
    }
}
