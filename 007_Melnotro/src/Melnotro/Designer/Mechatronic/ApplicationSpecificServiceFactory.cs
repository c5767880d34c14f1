/*
 * Returns, for a requested service type, the first exported implementation that reports support
 * for a given hosting application. Candidates come from the composition service injected through
 * the Import attribute. When none matches, the caller chooses between a default result and an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;


namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IApplicationSpecificServiceFactory))]
    class ApplicationSpecificServiceFactory : IApplicationSpecificServiceFactory
    {
        [Import]
        private IComponentCompositionService componentCompositionService;

        public T GetService<T>(HostingApplicationType application, bool optional) where T : IApplicationSpecific
        {
            IEnumerable<T> dependencies = componentCompositionService.ResolveAll<T>();

            // Candidates are tried in the order ResolveAll yields them, so when several support
            // the application the first one wins.
            foreach (T dependencyCandidate in dependencies)
            {
                if (dependencyCandidate.SupportsApplication(application))
                {
                    return dependencyCandidate;
                }
            }

            // Optional lookups give default(T), which is null for reference types, instead of
            // throwing.
            if (optional)
            {
                return default(T);
            }

            throw new Exception($"Unable to locate {typeof(T).Name} for application: {application}");
        }
    }
}
