/*
 * Checks DependencyContainer lifetimes. Each Consumer resolve asks for IService twice. Comparing
 * those two instances, and the first instance from two separate resolves, shows whether an
 * instance is shared within one resolve, across resolves, or never.
 */
using System;
using Melnotro.Vcs.Git.InversionOfControl;
using Xunit;

namespace Melnotro.Tests.VcsGitInversionOfControl
{
    public class DependencyContainerTests
    {
        public interface IService { }
        public class Service : IService { }
        public class Consumer
        {
            public Consumer(IService first, IService second, Func<IService> factory)
            {
                First = first; Second = second; Factory = factory;
            }
            public IService First { get; }
            public IService Second { get; }
            public Func<IService> Factory { get; }
        }

        [Theory]
        [InlineData(Lifetime.PerResolve, true, false)]
        [InlineData(Lifetime.Singleton, true, true)]
        [InlineData(Lifetime.Transient, false, false)]
        public void Lifetimes_share_objects_within_a_resolve_or_the_container(Lifetime lifetime, bool sharedInResolve, bool sharedAcrossResolves)
        {
            // Register returns the container, so registrations chain, and Consumer is registered
            // as itself.
            var container = new DependencyContainer().Register<IService, Service>(lifetime).Register<Consumer>();

            var one = container.Resolve<Consumer>();
            var two = container.Resolve<Consumer>();

            Assert.Equal(sharedInResolve, ReferenceEquals(one.First, one.Second));
            Assert.Equal(sharedAcrossResolves, ReferenceEquals(one.First, two.First));
            // A Func<IService> parameter is supplied as a factory that resolves the service.
            Assert.IsType<Service>(one.Factory());
            // Resolving a type that was never registered throws.
            Assert.Throws<InvalidOperationException>(() => new DependencyContainer().Resolve<IService>());
        }
    }
}
