/*
 * Works out which database sits behind an OLE DB connection string so that identifiers can be
 * quoted the right way. For a string that uses the ODBC provider, it reads the DSN value and looks
 * up that DSN's driver in the registry. It checks the user ODBC sources first, then the machine
 * sources, then the WOW6432Node machine sources. It then classifies the driver by name. MySQL
 * names are wrapped in backticks, PostgreSQL names in double quotes, and any other name in square
 * brackets.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using ComponentSync.Core.DbLib;
using ComponentSync.Core.Extensions;

namespace ComponentSync.Core.Data
{
    public static class DbUtils
    {
        private const string OleDbProviderForOdbcDriversMarker = "MSDASQL";
        private const string MySQLDriverMarker = "MySQL";
        private const string PostgreSQLDriverMarker = "PostgreSQL";

        private const string RegistryKeyUserDataSources = @"Software\ODBC\ODBC.INI\ODBC Data Sources";
        private const string RegistryKeySystemDataSources = @"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources";
        private const string RegistryKeySystem64DataSources = @"SOFTWARE\WOW6432Node\ODBC\ODBC.INI\ODBC Data Sources";

        /// <summary>
        /// This is a case-insensitive substring test on the whole string, so the marker matches
        /// anywhere in any key or value.
        /// </summary>
        public static bool IsOleDbProviderForOdbcDrivers(string connectionString) =>
            !string.IsNullOrEmpty(connectionString) && connectionString.Contains(OleDbProviderForOdbcDriversMarker, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Every step that fails falls back to Another. Example: "Provider=MSDASQL;DSN=Inv", where
        /// the registry lists "Inv" with a driver name containing "MySQL", returns OdbcMySQL.
        /// </summary>
        public static DbLibType GetTargetDbType(string connectionString)
        {
            if (!IsOleDbProviderForOdbcDrivers(connectionString))
                return DbLibType.Another;

            var dataSourceName = GetDataSourceName(connectionString);
            if (string.IsNullOrEmpty(dataSourceName))
                return DbLibType.Another;

            var driverName = GetDriverNameByDataSourceName(dataSourceName);
            if (string.IsNullOrEmpty(driverName))
                return DbLibType.Another;

            // MySQL is tested first, so a driver name that contains both markers is classified as
            // MySQL.
            if (driverName.Contains(MySQLDriverMarker, StringComparison.OrdinalIgnoreCase))
                return DbLibType.OdbcMySQL;

            if (driverName.Contains(PostgreSQLDriverMarker, StringComparison.OrdinalIgnoreCase))
                return DbLibType.OdbcPostgreSQL;

            return DbLibType.Another;
        }

        public static string GetWrappedColumnName(DbLibType dbType, string columnName) =>
            GetWrappedName(dbType, columnName);

        /// <summary>
        /// Example: OdbcPostgreSQL with schema "public" and table "Parts" gives "public"."Parts".
        /// The default type with no schema gives [Parts].
        /// </summary>
        public static string GetWrappedTableName(DbLibType dbType, string schemaName, string tableName)
        {
            var wrappedTableName = GetWrappedName(dbType, tableName);
            return string.IsNullOrEmpty(schemaName) ? wrappedTableName : $"{GetWrappedName(dbType, schemaName)}.{wrappedTableName}";
        }

        private static string GetWrappedName(DbLibType dbType, string name)
        {
            switch (dbType)
            {
                case DbLibType.OdbcMySQL:
                    return $"`{name}`";

                case DbLibType.OdbcPostgreSQL:
                    return $"\"{name}\"";

                default:
                    return $"[{name}]";
            }
        }

        private static string GetDataSourceName(string connectionString)
        {
            // Takes the first ';'-separated item that starts with "DSN=", ignoring case.
            var dsnConnectionStringItem = connectionString.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault(i => i.StartsWith("DSN=", StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrEmpty(dsnConnectionStringItem))
                return null;

            var dsnValueIndex = dsnConnectionStringItem.IndexOf('=');
            // Because of the prefix, the first '=' is always at index 3. An empty value, as in
            // "DSN=", returns null.
            return dsnValueIndex == -1 || dsnValueIndex == dsnConnectionStringItem.Length - 1 ? null : dsnConnectionStringItem.Substring(dsnValueIndex + 1);
        }

        /// <summary>
        /// Returns true as soon as a value name matches, ignoring case, even if the value itself is
        /// null. That match ends the search with a null driver name. A null key, meaning the
        /// registry path is missing, returns false.
        /// </summary>
        private static bool GetDriverName(RegistryKey registryKey, string dataSourceName, out string driverName)
        {
            driverName = null;

            if (registryKey == null)
                return false;

            foreach (var valueName in registryKey.GetValueNames())
            {
                if (string.Equals(valueName, dataSourceName, StringComparison.OrdinalIgnoreCase))
                {
                    driverName = registryKey.GetValue(valueName)?.ToString();
                    return true;
                }
            }

            return false;
        }

        private static bool GetDriverNameFromUserDataSources(string dataSourceName, out string driverName)
        {
            using (var userDataSourcesKey = Registry.CurrentUser.OpenSubKey(RegistryKeyUserDataSources))
            {
                return GetDriverName(userDataSourcesKey, dataSourceName, out driverName);
            }
        }

        /// <summary>
        /// The plain machine key is tried first. The WOW6432Node key is read only if the first
        /// finds no match.
        /// </summary>
        private static bool GetDriverNameFromSystemDataSources(string dataSourceName, out string driverName)
        {
            using (var systemDataSourcesKey = Registry.LocalMachine.OpenSubKey(RegistryKeySystemDataSources))
            {
                if (GetDriverName(systemDataSourcesKey, dataSourceName, out driverName))
                    return true;
            }

            using (var system64DataSourcesKey = Registry.LocalMachine.OpenSubKey(RegistryKeySystem64DataSources))
            {
                return GetDriverName(system64DataSourcesKey, dataSourceName, out driverName);
            }
        }

        /// <summary>
        /// The user sources win over the machine sources. Because || short-circuits, driverName
        /// holds the result of the lookup that found the match.
        /// </summary>
        private static string GetDriverNameByDataSourceName(string dataSourceName)
        {
            string driverName;
            return GetDriverNameFromUserDataSources(dataSourceName, out driverName) || GetDriverNameFromSystemDataSources(dataSourceName, out driverName)
                ? driverName
                : null;
        }
    }
}
