namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Wraps a service that is not usable from within all applications.
    /// </summary>
    public interface IApplicationSpecific
    {
        /// <summary>
        /// Does this object support use from within the application identified by argument?
        /// </summary>
        /// <returns>True if object is usable in application identified by argument.</returns>
        bool SupportsApplication(HostingApplicationType applicationId);
    }
}
