/*
 * Registers the program's logger, calculator, repository, main view model, messenger, settings,
 * command, dispatcher, simulator and report-cache services with an Autofac container builder.
 * Register takes the builder as a plain object and casts it. Each registration is a single
 * instance, so every resolve of one of these interfaces returns the same object for the life of
 * the container.
 */
using Autofac;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.Contracts.Simulation;
using SIAnalyzer.DxpIntegration;
using SIAnalyzer.Engine.Keysight;
using SIAnalyzer.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Services;
using SIAnalyzer.UI.ViewModels;

namespace SIAnalyzer.Services;

public class ContainerServiceProvider : IContainerServiceProvider
{
    public void Register(object containerBuilder)
    {
        // The as cast yields null rather than throwing when the argument is not a
        // ContainerBuilder, and the null-conditional calls below then skip every registration
        // silently.
        var containerBuilder1 = containerBuilder as ContainerBuilder;
        // These two objects are built eagerly here and handed to RegisterInstance below, so the
        // container returns these exact objects instead of constructing its own.
        var messenger = new Messenger();
        var reportImageCacheService = new ReportImageCacheService();

        containerBuilder1?.RegisterType<SimulationLogger>()
                                      .As<Contracts.Services.ISimulationLogger>()
                                      .SingleInstance();

        containerBuilder1?.RegisterType<TdrCalculator>()
                                      .As<ITdrCalculator>()
                                      .SingleInstance();

        containerBuilder1?.RegisterType<SIARepository>()
                                      .As<ISIARepository>()
                                      .SingleInstance();

        containerBuilder1?.RegisterType<SIAnalyzerViewModel>()
                                        .As<IMainViewModel>()
                                        .SingleInstance();

        containerBuilder1?.RegisterInstance(messenger)
                                    .As<IMessenger>()
                                    .SingleInstance();

        containerBuilder1?.RegisterType<SettingsService>()
                                    .As<ISettingsService>()
                                    .SingleInstance();

        containerBuilder1?.RegisterType<CommandProxyManager>()
                                    .As<ICommandProxyManager>()
                                    .SingleInstance();

        containerBuilder1?.RegisterType<UiDispatcherService>()
                                    .As<IDispatcherService>()
                                    .SingleInstance();

        // In Autofac the last registration for an interface wins by default, so a later
        // ISISimulator registration elsewhere would replace this one.
        containerBuilder1?.RegisterType<KeysightSimulator>()
                                    .As<ISISimulator>()
                                    .SingleInstance();

        containerBuilder1?.RegisterInstance(reportImageCacheService)
            .As<IReportImageCacheService>()
            .SingleInstance();
    }
}
