/*
 * Gathers helpers for synchronization: DPAPI encryption of stored passwords and tokens for the
 * current Windows user, a factory that picks the executor for a configuration's runtime type, and
 * naming helpers for tables, CSV files and log files. GetCredentialsForLoginToServer turns a
 * ServerInfo into a user name and password. It uses a stored password when there is one; otherwise
 * it exchanges a decrypted refresh token for an access token and marks it with the global session
 * prefix.
 */
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Execution;
using ComponentSync.Core.Resources;
using RT_AnalyticsMonitorInterface;
using System;
using System.IO;

namespace ComponentSync.Core
{
    public static class PasswordUtility
    {
        /// <summary>
        /// Encryption and decryption must use the same entropy bytes; changing them makes
        /// previously stored values unreadable.
        /// </summary>
        private static readonly byte[] Entropy = System.Text.Encoding.UTF8.GetBytes("ENTROPY_PLACEHOLDER");

        /// <summary>
        /// The output is Base64 of DPAPI data bound to the current Windows user, so only that user
        /// can turn it back with Decrypt.
        /// </summary>
        public static string Encrypt(string password)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(password);
            var encryptedBytes = System.Security.Cryptography.ProtectedData.Protect(bytes, Entropy, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// Input that is not valid Base64, or that decodes to zero bytes, yields an empty string.
        /// Exceptions from Unprotect itself are not caught and reach the caller.
        /// </summary>
        public static string Decrypt(string encryptedPassword)
        {
            var encryptedBytes = new byte[0];
            try
            {
                encryptedBytes = Convert.FromBase64String(encryptedPassword);
            }
            catch (Exception)
            {
                // ignore exception
                // credentials encrypted for other user will not be decrypted (para for DataProtectionScope.CurrentUser)
            }
            if (encryptedBytes.Length == 0)
            {
                return string.Empty;
            }
            var bytes = System.Security.Cryptography.ProtectedData.Unprotect(encryptedBytes, Entropy, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Null or empty input is returned unchanged instead of being decrypted.
        /// </summary>
        public static string TryDecrypt(string encryptedPassword)
        {
            if (string.IsNullOrEmpty(encryptedPassword))
            {
                return encryptedPassword;
            }
            else
            {
                return Decrypt(encryptedPassword);
            }
        }

        public static bool IsGlobalSessionId(string password)
        {
            return password.StartsWith(Constants.GlobalSessionPrefix, StringComparison.Ordinal);
        }
    }

    public static class SynchronizationExecutorFactory
    {
        public static Execution.ISynchronizationExecutor CreateExecutor(SynchronizationConfiguration configuration, string tempDirectory)
        {
            // Chooses by runtime type. Component sync configurations get a ComponentSyncExecutor
            // with the temp directory and a server client factory, part sync configurations get a
            // PartSyncExecutor, and any other type gets NotSupportedException.
            switch (configuration)
            {
                case ComponentSyncConfiguration configuration_ :
                    return new Execution.ComponentSyncExecutor(configuration_, tempDirectory, new ComponentSyncServerClientFactory());

                case PartSyncConfiguration configuration_ :
                    return new PartSyncExecution.PartSyncExecutor(configuration_);
            }

            throw new NotSupportedException($"Not supported type of configuration: {configuration.GetType()}");
        }
    }

    public static class Utility
    {
        private const string LogsFolderRelativePath = @"Melnotro\Logs\ComponentSync";
        private static string LogsFolderPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), LogsFolderRelativePath);
        /// <summary>
        /// A null or empty schema gives the bare table name: (dbo, Parts) gives dbo.Parts and
        /// (null, Parts) gives Parts.
        /// </summary>
        public static string GetFullTableName(string schemaName, string tableName)
        {
            return string.IsNullOrEmpty(schemaName) ? tableName : schemaName + "." + tableName;
        }

        public static string ToCsvFileName(this DataSourceTable dataSourceTable)
        {
            return dataSourceTable.ToCsvFileNameWithoutExtension() + ".csv";
        }

        /// <summary>
        /// Prefixes the data source name: source Lib with full name dbo.Parts gives Lib.dbo.Parts,
        /// and ToCsvFileName adds .csv.
        /// </summary>
        public static string ToCsvFileNameWithoutExtension(this DataSourceTable dataSourceTable)
        {
            return dataSourceTable.DataSource.Name + "." + dataSourceTable.FullName;
        }

        public static string GenerateExecutionLogFilePath(string configurationName)
        {
            // The sortable s format puts colons in the time, which Windows file names do not
            // allow. Every colon, including any in configurationName, becomes a dash, so 14:05:09
            // turns into 14-05-09.
            var fileName = $"{configurationName} - {DateTime.Now:s}.log".Replace(':', '-');
            return Path.Combine(LogsFolderPath, fileName);
        }

        public static IAnalyticsMonitor GetAnalyticMonitor()
        {
            try
            {
                // Returns null when no client or client API is present. An exception whose message
                // names the unsupported client interface method also yields null; any other
                // exception is rethrown.
                return DXP.GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();
            }
            catch (Exception e)
            {
                /*
                 Current ClientAPI_GetClientInterface is not supported and will crash at design time (DXPSERVER-548)
                 Tracker part will log: Object reference not set to an instance of an object.
                 */
                if (e.Message.Contains("Method ClientAPI_GetClientInterface does not exists"))
                {
                    return null;
                }

                throw;
            }
        }

        /// <summary>
        /// Without a password, a refresh token and an auth service URL are required, or
        /// SynchronizationException is thrown. The token is decrypted and exchanged through the
        /// cloud or the on-premises service, depending on IsCloud. With a password, it is decrypted
        /// only when flagged as encrypted.
        /// </summary>
        public static void GetCredentialsForLoginToServer(ServerInfo serverInfo, out string userName, out string password)
        {
            if (string.IsNullOrEmpty(serverInfo.Password))
            {
                if (string.IsNullOrEmpty(serverInfo.RefreshToken))
                {
                    throw new SynchronizationException(LocalizedStrings.Error_ServerTokenIsNotDefined);
                }
                else if (string.IsNullOrEmpty(serverInfo.AuthServiceUrl))
                {
                    throw new SynchronizationException(LocalizedStrings.Error_AuthServiceURLIsNotDefined);
                }

                var refreshToken = PasswordUtility.Decrypt(serverInfo.RefreshToken);

                string accessToken;
                if (serverInfo.IsCloud)
                {
                    accessToken = ExchangeCloudRefreshToAccessToken(serverInfo.AuthServiceUrl, serverInfo.ItarServiceUrl, refreshToken, serverInfo.IsSecure);
                }
                else
                {
                    accessToken = ExchangeOnPremRefreshToAccessToken(serverInfo.AuthServiceUrl, refreshToken);
                }

                userName = string.Empty;
                // The prefix lets PasswordUtility.IsGlobalSessionId recognise this value as a
                // session token rather than a user password.
                password = Constants.GlobalSessionPrefix + accessToken;
            }
            else
            {
                userName = serverInfo.UserName;
                password = serverInfo.IsPasswordEncrypted ? PasswordUtility.Decrypt(serverInfo.Password) : serverInfo.Password;
            }
        }

        /// <summary>
        /// Both exchange helpers throw SynchronizationException with the service's error text when
        /// the exchange fails.
        /// </summary>
        private static string ExchangeCloudRefreshToAccessToken(string authServiceUrl, string itarServiceUrl, string refreshToken, bool isSecure)
        {
            var factory = new Melnotro.Portal.Factory(true);

            var success = factory.SynchronizerExchangeRefreshToAccessToken(authServiceUrl, itarServiceUrl, refreshToken, isSecure, out var accessToken, out var error);

            if (!success)
            {
                throw new SynchronizationException(error);
            }

            return accessToken;
        }

        private static string ExchangeOnPremRefreshToAccessToken(string authServiceUrl, string refreshToken)
        {
            var factory = new Melnotro.Dxp.Edms.UnifiedLogin.Factory(true);

            var success = factory.SynchronizerExchangeRefreshToAccessToken(authServiceUrl, refreshToken, out var accessToken, out var error);

            if (!success)
            {
                throw new SynchronizationException(error);
            }

            return accessToken;
        }
    }
}
