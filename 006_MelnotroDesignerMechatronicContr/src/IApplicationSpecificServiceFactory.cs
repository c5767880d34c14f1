using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Hides unused services from usage in common code. An UnusedServiceException
    /// is thrown if a query is made for an unused service.
    /// </summary>
    public interface IApplicationSpecificServiceFactory
    {
        /// <summary>
        /// Get service of type on app
        /// </summary>
        /// <param name="application"></param>
        /// <param name="optional">If false and service not found, exception InvalidOperationException is thrown</param>
        /// <returns>Instance of service on app, null when not exist and optional is true.</returns>
        T GetService<T>(HostingApplicationType application, bool optional = false) where T : IApplicationSpecific;
    }
}
