/*
 * Implements the container registration hook with an empty body, adding nothing to the builder.
 */
using Melnotro.ConstraintsManager.Infrastructure;
using Autofac;

namespace Melnotro.ConstraintsManager.Implementation
{
    public class ContainerServiceProvider : IContainerServiceProvider
    {
        public void Register(ContainerBuilder containerBuilder)
        {
        }
    }
}
