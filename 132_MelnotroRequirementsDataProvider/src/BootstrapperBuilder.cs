/*
 * Registers RequirementsDataProvider with Autofac as the implementation resolved for
 * IRequirementsDataProvider.
 */
namespace Melnotro.Requirements.DataProvider;

using Melnotro.Requirements.Contracts.Interfaces;

using Autofac;

public static class BootstrapperBuilder
{
    public static void Register(ContainerBuilder builder)
    {
        builder.RegisterType<DataProvider.RequirementsDataProvider>()
            .As<IRequirementsDataProvider>();
    }
}
