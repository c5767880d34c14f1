/*
 * Shared string constants: session and sign-on names, result attribute names, a cancel message,
 * three upper-case service names, a feature name and a server feature flag.
 */
namespace Workflow
{
    internal static class Constants
    {
        public const string JSESSIONID = "JSESSIONID";

        public const string VaultSingleSignOnCookie = "ALU_SID_1";

        /// <summary>
        /// Equals "data" followed by CommandResultSuffix, giving "data-command-result".
        /// </summary>
        public const string DataCommandResult = "data-command-result";

        public const string CommandResultSuffix = "-command-result";

        public const string CancelledErrorMessage = "Cancelled";

        public const string WorkflowServiceName = "MANAGEDFLOWS";
        public const string EISServiceName = "EIS";
        public const string FileAccessServiceName = "FILEACCESS";

        public const string ManagedFlowsFeatureName = "Melnotro_Vault_Managed_Flows";

        public const string Datasheet = "Datasheet";

        public const string ServerFeaturePlmStartProcessWithVariables = "PLMStartProcessWithVariables";
    }
}
