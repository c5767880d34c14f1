using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;

namespace ComponentSync.Core.Data
{
    /// <summary>
    /// Opens connections from the OLE DB connection strings the configuration stores. A string of
    /// the OLE DB provider for ODBC drivers (MSDASQL) is opened through ODBC directly, where OLE DB
    /// is not at hand.
    /// </summary>
    public static class DbConnectionHelper
    {
        public static DbConnection CreateConnection(string oleDbConnectionString) =>
            DbUtils.IsOleDbProviderForOdbcDrivers(oleDbConnectionString)
                ? (DbConnection)new OdbcConnection(oleDbConnectionString)
                : new OleDbConnection(oleDbConnectionString);

        /// <summary>
        /// True when a connection opens; otherwise false with the failure in <paramref name="connectionException"/>.
        /// </summary>
        public static bool CheckConnection(string oleDbConnectionString, out Exception connectionException)
        {
            try
            {
                using (var connection = CreateConnection(oleDbConnectionString))
                {
                    connection.Open();
                }
                connectionException = null;
                return true;
            }
            catch (Exception ex)
            {
                connectionException = ex;
                return false;
            }
        }
    }
}
