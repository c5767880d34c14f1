/*
 * Resolves an IRequirementsDataProvider from Autofac, passing the project as a named "projectInfo"
 * parameter. The name must match the provider's constructor parameter name.
 */
namespace Melnotro.Requirements.DataProvider.DataProvider;

using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;

using Autofac;

public static class DataProviderFactory
{
    public static IRequirementsDataProvider Create(IProjectInfo projectInfo, IComponentContext context)
    {
        var dataProvider = context.Resolve<IRequirementsDataProvider>(new NamedParameter("projectInfo", projectInfo));

        return dataProvider;
    }
}
