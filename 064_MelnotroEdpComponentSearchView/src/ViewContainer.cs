/*
 * Sets up an Autofac container lazily. The first read of Builder.Value creates the builder and
 * runs the core and view registrations, passing the optional panel mode. It also lets any
 * unregistered concrete class resolve, and registers this ViewContainer as an instance. The
 * container is built from that builder on the first Resolve or ResolveParams call and reused after
 * that. Registrations added through Builder take effect only if they are made before that first
 * resolve.
 */
using System.Linq;

using Melnotro.Edp.ComponentSearch.Core;
using System.Collections.Generic;

using System;

using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Autofac;
using Autofac.Core;
using Autofac.Features.ResolveAnything;

using IContainer = Autofac.IContainer;

namespace Melnotro.Edp.ComponentSearch.View
{
    public sealed class ViewContainer
    {
        /// <summary>
        /// Typed as the interface so registration classes stay independent of Autofac;
        /// CreateContainer casts it back to BuilderWrapper to build.
        /// </summary>
        internal readonly Lazy<IContainerBuilder> Builder;
        private readonly Lazy<IContainer> container;

        /// <summary>
        /// Adapts Autofac's ContainerBuilder to IContainerBuilder; SingleInstance means one object
        /// per container, InstancePerLifetimeScope one per lifetime scope.
        /// </summary>
        class BuilderWrapper : IContainerBuilder
        {
            private readonly ContainerBuilder builder;

            public void RegisterInstance<T>(T value) where T : class
                => builder.RegisterInstance(value);

            public BuilderWrapper(ContainerBuilder builder)
            {
                this.builder = builder;
            }

            public void Register<T>() => builder.RegisterType<T>().AsSelf();

            public void Register<TImp, TServ>() where TImp : TServ => builder.RegisterType<TImp>().As<TServ>();

            public void RegisterSingeltone<TImp, TServ>() where TImp : TServ
                => builder.RegisterType<TImp>().As<TServ>().SingleInstance();

            public void RegisterSingeltone<TImp, TServ1, TServ2>() where TImp : TServ1, TServ2
                => builder.RegisterType<TImp>()
                    .As<TServ1>()
                    .As<TServ2>()
                    .SingleInstance();

            public void RegisterServiceAndImplementationSingeltone<TImp, TServ>() where TImp : TServ
                => builder.RegisterType<TImp>()
                    .AsSelf()
                    .As<TServ>()
                    .SingleInstance();

            public void RegisterSingeltone<T>() => builder.RegisterType<T>().AsSelf().SingleInstance();

            /// <summary>
            /// Autofac's RegisterType alone exposes the type as itself, so no AsSelf is needed
            /// here.
            /// </summary>
            public void RegisterInstancePerLifetimeScope<T>()
                => builder.RegisterType<T>()
                    .InstancePerLifetimeScope();

            /// <summary>
            /// Exposes the implementation both as itself and as the service, so either type
            /// resolves to the same per-scope object.
            /// </summary>
            public void RegisterInstancePerLifetimeScope<TImp, TServ>()
                => builder.RegisterType<TImp>()
                    .AsSelf()
                    .As<TServ>()
                    .InstancePerLifetimeScope();

            public void RegisterInstancePerLifetimeScope<TImp, TServ1, TServ2>()
                => builder.RegisterType<TImp>()
                    .AsSelf()
                    .As<TServ1>()
                    .As<TServ2>()
                    .InstancePerLifetimeScope();

            internal IContainer Build()
                => builder.Build();
        }

        public ViewContainer()
        {
            Builder = new Lazy<IContainerBuilder>(CreateBuilder);
            this.container = new Lazy<IContainer>(CreateContainer);
        }

        public ViewContainer(ComponentsPanelMode mode)
        {
            // The mode is captured in the closure, so it reaches ViewTypeRegistration only when
            // the builder is first created.
            Builder = new Lazy<IContainerBuilder>(() => CreateBuilder(mode));
            this.container = new Lazy<IContainer>(CreateContainer);
        }

        private IContainerBuilder CreateBuilder() => CreateBuilder(null);
        
        private IContainerBuilder CreateBuilder(ComponentsPanelMode? mode)
        {
            var containerBuilder = new ContainerBuilder();
            // With this source, any concrete class resolves even without a registration, so
            // Resolve returns null mainly for unregistered interfaces or abstract types.
            containerBuilder.RegisterSource<AnyConcreteTypeNotAlreadyRegisteredSource>();
            var builder = new BuilderWrapper(containerBuilder);

            new CoreTypeRegestration().Register(builder);
            new ViewTypeRegistration().Register(builder, mode);
            
            // Lets resolved components take this ViewContainer as a constructor dependency.
            builder.RegisterInstance(this);

            return builder;
        }
        
        public IContainer CreateContainer()
        {
            // Reading Builder.Value here creates the builder first if nothing has touched it yet.
            return ((BuilderWrapper) Builder.Value).Build();
        }

        public T? Resolve<T>() where T : class
        {
            return container.Value.ResolveOptional<T>();
        }

        /// <summary>
        /// Each pair becomes a NamedParameter that matches a constructor parameter by name. Unlike
        /// Resolve, this uses Resolve rather than ResolveOptional, so a missing registration raises
        /// an exception instead of returning null.
        /// </summary>
        public T? ResolveParams<T>(params KeyValuePair<string, object>[] p) where T : class
        {
            return container.Value.Resolve<T>(p.Select(m => new NamedParameter(m.Key, m.Value)));
        }
    }
}
