namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// Constants for the Part Catalog.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Operation GUID for part choice management.
        /// </summary>
        public const string OperationPartChoiceManagementGuid = "174C2E4F-73E1-4BA3-AF3E-120E79EBF1B4";

        /// <summary>
        /// Operation GUID for paid part information.
        /// </summary>
        public const string OperationPaidPartInfoGuid = "C3C5A126-528E-4D0F-826A-382E073B0959";

        /// <summary>
        /// Operation GUID for app license pool management.
        /// </summary>
        public const string OperationManageAppLicensePoolGuid = "3E66495D-8E66-4FC9-B8F9-31014FA7D15A";

        /// <summary>
        /// Melnotro part source GUID.
        /// </summary>
        public const string PartSourceGuid = "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8";
    }
}
