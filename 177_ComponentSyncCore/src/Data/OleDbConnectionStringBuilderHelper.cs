/*
 * Builds and adjusts OLE DB connection strings for file-based sources.
 * CreateConnectionStringForPath always uses the ACE provider and adds Extended Properties for
 * Excel and CSV. TryDetectDatabaseType picks the type from a file's extension, or treats a folder
 * as CSV. TryUpgradeConnectionString swaps a Jet provider for ACE and keeps the result only if a
 * test connection succeeds.
 */
using System;
using System.Data.OleDb;
using System.Globalization;
using System.IO;

namespace ComponentSync.Core.Data
{
    public static class OleDbConnectionStringBuilderHelper
    {
        private const string JetOleDbProvider = "Microsoft.Jet.OLEDB";
        private const string AccessOleDbProvider = "Microsoft.ACE.OLEDB.12.0";

        private const string ExtendedPropertiesKey = "Extended Properties";
        private const string Excel2003ExtendedProperties = "Excel 8.0; HDR=Yes; IMEX=1";
        private const string ExcelExtendedProperties = "Excel 12.0 XML; HDR=Yes; IMEX=1";
        private const string CsvExtendedProperties = @"text;HDR=Yes;FMT=Delimited(,)";

        /// <summary>
        /// Access and Unknown get no Extended Properties, only the provider and the path. The
        /// builder quotes the multi-part property values when it writes them.
        /// </summary>
        public static string CreateConnectionStringForPath(string path, FileDataSourceType fileFileDataSourceType)
        {
            var bld = new OleDbConnectionStringBuilder { Provider = AccessOleDbProvider, DataSource = path };

            switch (fileFileDataSourceType)
            {
                case FileDataSourceType.Excel:
                    bld[ExtendedPropertiesKey] = ExcelExtendedProperties;
                    break;
                case FileDataSourceType.Excel2003:
                    bld[ExtendedPropertiesKey] = Excel2003ExtendedProperties;
                    break;
                case FileDataSourceType.Csv:
                    bld[ExtendedPropertiesKey] = CsvExtendedProperties;
                    break;
            }

            return bld.ToString();
        }

        /// <summary>
        /// Files are checked before folders. Extensions are matched without regard to case, so
        /// "C:\d\Parts.XLSX" gives Excel. An existing folder gives Csv, and a path that does not
        /// exist gives Unknown.
        /// </summary>
        public static FileDataSourceType TryDetectDatabaseType(string path)
        {
            if (File.Exists(path))
            {
                var ext = Path.GetExtension(path);
                if (string.IsNullOrEmpty(ext))
                    return FileDataSourceType.Unknown;

                switch (ext.ToLower(CultureInfo.InvariantCulture))
                {
                    case ".xls": return FileDataSourceType.Excel2003;
                    case ".xlsx": return FileDataSourceType.Excel;
                    case ".mdb":
                    case ".accdb": return FileDataSourceType.Access;
                    case ".csv": return FileDataSourceType.Csv;
                    default: return FileDataSourceType.Unknown;
                }
            }

            if (Directory.Exists(path))
                return FileDataSourceType.Csv;

            return FileDataSourceType.Unknown;
        }

        /// <summary>
        /// A provider containing the Jet name, in any casing, is replaced with ACE. Other providers
        /// are tested unchanged. The out value is set only when CheckConnection succeeds, and it
        /// stays null otherwise.
        /// </summary>
        public static bool TryUpgradeConnectionString(string oleDbConnectionString, out string fixedOleDbConnectionString)
        {
            fixedOleDbConnectionString = null;

            var bld = new OleDbConnectionStringBuilder(oleDbConnectionString);
            if (bld.Provider.ToLower().Contains(JetOleDbProvider.ToLower()))
                bld.Provider = AccessOleDbProvider;

            if (DbConnectionHelper.CheckConnection(bld.ToString(), out _))
            {
                fixedOleDbConnectionString = bld.ToString();
                return true;
            }

            return false;
        }
    }
}
