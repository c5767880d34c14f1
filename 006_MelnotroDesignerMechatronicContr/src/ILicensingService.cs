namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Licensing component interface
    /// </summary>
    public interface ILicensingService : IApplicationSpecific
    {

        /// <summary>
        /// Verifies client application licenses
        /// </summary>
        /// <returns>Checks whether application license is valid and returns true when it is</returns>
        bool CheckLicense();
    }
}
