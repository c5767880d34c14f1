/*
 * Maps IContainerConfiguration registration calls onto a SimpleInjectionContainer, which only
 * stores ready-made instances keyed by type. Names, lifetime policies and constructor overrides
 * are accepted but never used.
 */
using System;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers;

public class SimpleContainerConfiguration : IContainerConfiguration
{
    private SimpleInjectionContainer container;

    public SimpleContainerConfiguration(SimpleInjectionContainer container)
    {
        this.container = container;
    }

    public IContainerConfiguration RegisterInstance(Type type, string name, object instance, LifetimePolicy lifetime = LifetimePolicy.Singleton)
    {
        container.RegisterType(type, instance);
        return this;
    }

    /// <summary>
    /// typeTo is instantiated at registration time through its public parameterless constructor,
    /// and Activator throws if there is none. That single object is then returned for every resolve
    /// of typeFrom.
    /// </summary>
    public IContainerConfiguration RegisterType(Type typeFrom, Type typeTo, string name, LifetimePolicy lifetime, params CtorParameterOverride[] ctorParams)
    {
        container.RegisterType(typeFrom, Activator.CreateInstance(typeTo));
        return this;
    }
}
