using System;

namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// Registrations into an <see cref="IDIContainer"/>. A null name is the default registration of
    /// the type.
    /// </summary>
    public interface IContainerConfiguration
    {
        IContainerConfiguration RegisterInstance(Type type, string name, object instance, LifetimePolicy lifetime = LifetimePolicy.Singleton);

        IContainerConfiguration RegisterType(Type typeFrom, Type typeTo, string name, LifetimePolicy lifetime, params CtorParameterOverride[] ctorParams);
    }
}
