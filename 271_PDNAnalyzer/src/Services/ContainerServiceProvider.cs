/*
 * Registers the analyzer's repository, view model, document model, services, simulator and
 * serializers into an Autofac builder. Each is a single instance within the container being built,
 * so every container gets its own copies. If the argument is not a ContainerBuilder, nothing is
 * registered.
 */
using Autofac;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DxpIntegration;
using PDNAnalyzer.Repositories;
using PDNAnalyzer.Serialization;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Services;
using PDNAnalyzer.UI.ViewModels;
using PDNA.Simulation.Contracts;
using PDNAnalyzer.Engine.Keysight;

namespace PDNAnalyzer.Services
{
    public class ContainerServiceProvider : IContainerServiceProvider
    {
      #region Implementation of IContainerServiceProvider

      public void Register(object containerBuilder)
      {
        var builder = containerBuilder as ContainerBuilder;
        // A new messenger is made on each call and registered as that instance, so containers
        // built from separate calls do not share messages.
        var messenger = new Messenger();

        builder?.RegisterType<PDNARepository>().As<IPDNARepository>().SingleInstance();

        // This is a second, separate registration of the same type. Autofac keeps its own single
        // instance for it, so IPDNARepository and ISimulationLogger resolve to different objects.
        builder?.RegisterType<PDNARepository>().As<ISimulationLogger>().SingleInstance();

        builder?.RegisterType<PDNAnalyzerViewModel>().As<IMainViewModel>().SingleInstance();

        builder?.RegisterType<PDNADocument>().As<IPDNADocument>().SingleInstance();

        builder?.RegisterType<AnalyticsMonitor>().As<IAnalyticsMonitor>().SingleInstance();

        builder?.RegisterInstance(messenger).As<IMessenger>().SingleInstance();

        builder?.RegisterType<SettingsService>().As<ISettingsService>().SingleInstance();

        builder?.RegisterType<CommandProxyManager>().As<ICommandProxyManager>().SingleInstance();

        // The simulator is reachable both as the plain interface and by the key Keysight.
        builder?.RegisterType<KeysightSimulator>().As<IPDNASimulator>()
        .Keyed<IPDNASimulator>("Keysight")
        .SingleInstance();

        // Both serializers register under the same interface with a version key. A keyed lookup
        // picks one by version, while an unkeyed resolve gets the later registration, V2.1.
        builder?.RegisterType<PDNADocumentXmlSerializer_V2_0>().As<IPDNADocumentSerializer>()
            .Keyed<IPDNADocumentSerializer>("V2.0").SingleInstance();

        builder?.RegisterType<PDNADocumentXmlSerializer_V2_1>().As<IPDNADocumentSerializer>()
            .Keyed<IPDNADocumentSerializer>("V2.1").SingleInstance();

        builder?.RegisterType<PDNADocumentHelper>().As<IPDNADocumentHelper>().SingleInstance();

        builder?.RegisterType<UiDispatcherService>().As<IDispatcherService>().SingleInstance();
      }
      #endregion
    }
}
