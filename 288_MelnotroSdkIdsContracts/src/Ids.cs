/*
 * Gathers shared string constants for the identity service: fault code names, parameter and group
 * names, account type codes, error messages and JWT claim and scope names. Ids holds most of them
 * in nested static classes grouped by topic. Fault codes all start with "Client.IDS." and are
 * compared as exact strings; the typed-exception mapper handles InvalidCredentials,
 * UserLoginRequired and AccessDeniedIpControl. Many fields are static readonly rather than const,
 * so they cannot appear in switch case labels or attribute arguments and are read at run time.
 */
namespace Melnotro.Sdk.Ids.Contracts;

public static class Constants
{
    public static class Ids
    {
        /// <summary>
        /// Unlike the fault codes below it, this is a compile-time const, so its value is copied
        /// into every assembly that references it; changing it requires rebuilding those
        /// assemblies.
        /// </summary>
        public const string SuppressPasswordGenerationText = "SuppressPasswordGeneration";

        /// <summary>
        /// Values do not always follow the field names (InvalidToken is
        /// "Client.IDS.TokenIsInvalid"), so look up the value rather than deriving it from the
        /// name.
        /// </summary>
        public static readonly string InvalidEmail = "Client.IDS.InvalidEmail";
        public static readonly string InvalidCredentials = "Client.IDS.InvalidCredentials";
        /// <summary>
        /// Like AccessDeniedFromPublicNetwork, this value has an extra "AccessDenied." segment
        /// after the common prefix.
        /// </summary>
        public static readonly string AccessDeniedIpControl = "Client.IDS.AccessDenied.InboundIPFiltered";
        public static readonly string AccessDeniedFromPublicNetwork = "Client.IDS.AccessDenied.PublicNetwork";
        public static readonly string SessionAlreadyInUse = "Client.IDS.SessionAlreadyInUse";
        public static readonly string UserLoginRequired = "Client.IDS.UserLoginRequired";
        public static readonly string InvalidGS = "Client.IDS.InvalidGS";
        public static readonly string LicenseLeaseError = "Client.IDS.LicenseLeaseError";
        public static readonly string InvalidToken = "Client.IDS.TokenIsInvalid";
        public static readonly string ExpiredToken = "Client.IDS.TokenIsExpired";
        public static readonly string FailedToLogoutCurrentUser = "Client.IDS.FailedToLogoutCurrentUser";
        public static readonly string TooManyInvalidLoginAttempts = "Client.IDS.TooManyInvalidLoginAttempts";
        public static readonly string AuthenticationMethodNotPermitted = "Client.IDS.UserAuthenticationMethodDisabled";
        public static readonly string UserSSOLoginRequired = "Client.IDS.UserSSOLoginRequired";
        public static readonly string UsernameAlreadyInUse = "Client.IDS.UsernameAlreadyInUse";
        public static readonly string NoLicenseToAddUser = "Client.IDS.NoLicenseToAddUser";
        public static readonly string SessionIdNotFound = "Client.IDS.SessionIdNotFound";
        public static readonly string UncTokenNotFound = "Client.IDS.UncTokenNotFound";
        public static readonly string UncTokenExpired = "Client.IDS.UncTokenExpired";
        public static readonly string UserRecordCorrupted = "Client.IDS.UserRecordCorrupted";
        public static readonly string AccountParametersManagementNotAllowed = "Client.IDS.AccountParametersManagementNotAllowed";
        public static readonly string EmailDomainIsGeneric = "Client.IDS.EmailDomainGeneric";
        public static readonly string EmailDomainIsBlacklisted = "Client.IDS.EmailDomainBlacklisted";
        public static readonly string EmailDomainExistsInOtherAccount = "Client.IDS.EmailDomainExistsInOtherAccount";
        public static readonly string EmailDomainExistsInCurrentAccount = "Client.IDS.EmailDomainExistsInCurrentAccount";
        public static readonly string EmailDomainRegistrationCodeInvalid = "Client.IDS.EmailDomainRegistrationCodeInvalid";
        public static readonly string EmailDomainRegistrationCodeExpired = "Client.IDS.EmailDomainRegistrationCodeExpired";

        public static readonly string SharedWithMeParameterNamePrefix = "SharedWithMe_";
        /// <summary>
        /// Static initializers run in textual order, so the prefix must stay declared above this
        /// line. Formatting with "42" yields "SharedWithMe_42"; if this were moved above the
        /// prefix, the prefix would still be null and the format would be just "{0}".
        /// </summary>
        public static readonly string SharedWithMeParameterNameFormat = SharedWithMeParameterNamePrefix + "{0}";
        /// <summary>
        /// Unlike SharedWithMe, this prefix has no matching format string.
        /// </summary>
        public static readonly string UncTokenParameterNamePrefix = "UNCT_";
        /// <summary>
        /// Evaluates to 4,194,304 bytes.
        /// </summary>
        public static readonly int UserAvatarMaxSizeInBytes = 1024 * 1024 * 4; // 4 MB

        public static class Applications
        {
            public const string ApplicationId = "ApplicationId";
        }

        public static class Groups
        {
            /// <summary>
            /// Group names are display strings containing spaces, so "Group Administrators" and
            /// "Administrators" are distinct values.
            /// </summary>
            public const string Administrators = "Administrators";
            public const string GroupAdministrators = "Group Administrators";
            public const string AllAccountMembers = "All Account Members";
            public const string A365SystemAdministrators = "A365 System Administrators";
        }

        public static class AccountTypes
        {
            /// <summary>
            /// The three type codes below are numeric strings ("0" to "2"), so they compare as
            /// text, not as integers.
            /// </summary>
            public static readonly string AccountTypeParamName = "AccountType";
            public static readonly string BusinessAccount = "0";
            public static readonly string PersonalAccount = "1";
            public static readonly string DevelopAccount = "2";
        }

        public static class ParameterNames
        {
            /// <summary>
            /// Field names and key text differ: UserId is "UserGUID", GlobalUserId is
            /// "GlobalUserGUID" and LanguageLocale is "LanguageLocaleKey".
            /// </summary>
            public const string UserId = "UserGUID";
            public const string GlobalUserId = "GlobalUserGUID";
            public const string ActivationToken = "ActivationToken";
            public const string ResetPasswordToken = "ResetPasswordToken";
            /// <summary>
            /// This is a parameter key. It shares its name with the nested ActivationStatus class
            /// below but is not one of that class's values.
            /// </summary>
            public const string ActivationStatus = "ActivationStatus";
            public const string HashedSession = "HashedSession";
            public const string AccountAuthenticateMethods = "AccountAuthenticateMethods";
            public const string Account2FaSettings = "Account2FaSettings";
            public const string FirstLogin = "FirstLogin";
            public const string UsernameChangeStatus = "UsernameChangeStatus";
            public const string MemberCount = "MemberCount";
            public const string EmailDomain = "EmailDomain";
            public const string SessionType = "SessionType";
            public const string SpaceId = "SpaceId";
            public const string IsApplication = "IsApplication";
            public const string LoggedIn = "LoggedIn";
            public const string LanguageLocale = "LanguageLocaleKey";
            public const string Guest = "Guest";
            public const string Masked = "Masked";
        }
        
        public static class PaginationParameters
        {
            /// <summary>
            /// These are parameter names only; no default offset or batch size is defined here.
            /// </summary>
            public const string Offset = "Offset";
            public const string BatchSize = "BatchSize";
        }

        public static class ActivationStatus
        {
            public const string Active = "Active";
            /// <summary>
            /// Contains a space, so it does not equal "RequiresActivation".
            /// </summary>
            public const string RequiresActivation = "Requires Activation";
            public const string Inactive = "Inactive";
        }

        public static class OrganizationParameterNames
        {
            /// <summary>
            /// Has the same value, "Phone", as UserParameterNames.IDSUserPhone.
            /// </summary>
            public const string IDSAccountPhone = "Phone";
            public const string IDSAccountFax = "Fax";
            public const string IDSAccountWebSite = "WebSite";
            public const string IDSAccountDescription = "AccountDescription";
            /// <summary>
            /// The key text "EnglishAccountName" differs from the field name.
            /// </summary>
            public const string IDSAccountAsciiName = "EnglishAccountName";
        }

        public static class UserParameterNames
        {
            public const string IDSUserPhone = "Phone";
            public const string IDSUserCountry = "Country";
            public const string IDSUserCurrentPosition = "CurrentPosition";
        }

        /// <summary>
        /// Fixed uppercase GUID strings; a plain string comparison is case-sensitive, so a
        /// lowercase GUID would not match.
        /// </summary>
        public const string A365STDPermissionSetId = "52636AF9-E54B-2C56-4CC0-93C7B6BD5696";
        
        public const string WorkspaceGuestOrganizationGuid = "B8FD6A69-6DE8-40A6-B127-3A3211715712";

        public const string WorkspaceGuestOrganizationName = "Workspace Guests";
    }

    public static class ErrorMessages
    {
        /// <summary>
        /// User-facing message texts, unlike the fault code names in Ids; none carries the
        /// "Client.IDS." prefix.
        /// </summary>
        public const string ErrorMessageSlaveMode =
            "Vault works in slave (read only) mode. Operation not allowed.";
        public const string ErrorVcsSyncDisabled =
            "Synchronization with SVN disabled. In this mode you can work only with existing external repositories";
        public const string ErrorVcsSvnDisabled =
            "SVN support is disabled. Contact system administrator.";
        public const string InvalidGlobalSessionID =
            "Invalid Global Session ID";
        public const string AccessDenied =
            "Access denied! User login required for this service.";
    }

    /// <summary>
    /// All values are lowercase; IdsSessionId contains a dot and A365Workspace contains a colon.
    /// </summary>
    public static class Jwt
    {
        public static class Claims
        {
            public const string Scope = "scope";
            public const string ClientId = "client_id";
            public const string UserName = "username";
            public const string OrganizationId = "organization_id";
            public const string IdsSessionId = "ids.sessionId";
        }

        public static class ApiScopes
        {
            public const string A365 = "a365";
            public const string A365Workspace = "a365:workspace";
            public const string Workspace = "workspace";
        }

        public static class IdentityResources
        {
            public const string GroupMemberships = "group_memberships";
        }
    }
}
