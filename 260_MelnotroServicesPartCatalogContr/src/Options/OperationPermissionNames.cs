namespace Melnotro.Services.PartCatalog.Contracts.Options
{
    /// <summary>
    /// Operation permission names checked for the current user. Each value equals the field name.
    /// </summary>
    public static class OperationPermissionNames
    {
        /// <summary>
        /// Indicates whether current user has permission for the following operations: PostPartChoices, SupplyChain methods and PostRunPartHealthChecks
        /// </summary>
        public const string PartChoiceManagement = "PartChoiceManagement";

        /// <summary>
        /// Indicates whether current user has permission to request the information that leads to payment counter increase.
        /// </summary>
        public const string PaidPartInfo = "PaidPartInfo";

        /// <summary>
        /// Indicates whether current user has permission to edit license pool
        /// </summary>
        public const string ManageAppLicensePool = "ManageAppLicensePool";
    }
}
