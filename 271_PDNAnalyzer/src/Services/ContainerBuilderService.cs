/*
 * Creates an Autofac container by letting each provider add its registrations to one
 * ContainerBuilder, in the order given, and then building it. With no providers the container is
 * empty. When a service is registered twice, Autofac resolves the later registration by default.
 */
using System.Windows.Markup;
using Autofac;
using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.Repositories;
using PDNAnalyzer.Serialization;
using PDNAnalyzer.Contracts.Serialization;
using PDNA.Simulation.Contracts;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.ViewModels;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DxpIntegration;
using PDNAnalyzer.UI.Services;
using PDNAnalyzer.Engine.Keysight;

namespace PDNAnalyzer.Services
{
    public static class ContainerBuilderService
    {
        public static IContainer Build(params IContainerServiceProvider[] providers)
        {
            var builder = new ContainerBuilder();
            foreach (var service in providers)
            {
                service.Register(builder);
            }

            return builder.Build();
        }
    }
}
