/*
 * Sets up Entity Framework 6 over SQLite and brings the database file to schema version 7 on first
 * use. The static constructor of UploaderDbContext registers UploaderDbInitializer. The
 * initializer creates the __Settings and UploadFiles tables if they are absent and reads the
 * version row. When the version is below 7 it drops both tables and recreates them, which discards
 * any stored uploads. SQLiteDbConfiguration registers the SQLite provider and the connection
 * factory that EF needs to use the connection DBManager supplies.
 */
using SelsaRix.InternalLogger;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace SelsaRix.UploaderWcfServiceLibrary.Db
{
    // SQLite connection factory
    public class SQLiteConnectionFactory : IDbConnectionFactory
    {
        /// <summary>
        /// The argument is always treated as a connection string and opened with SQLite.
        /// </summary>
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new System.Data.SQLite.SQLiteConnection(nameOrConnectionString);
        }
    }
    // DbConfiguration must be a separate class to work properly
    internal class SQLiteDbConfiguration : DbConfiguration
    {
        /// <summary>
        /// EF6 picks up a DbConfiguration subclass from the context's assembly and applies it
        /// before the context is first used.
        /// </summary>
        public SQLiteDbConfiguration()
        {
            SetDefaultConnectionFactory(new SQLiteConnectionFactory());
            SetProviderFactory("System.Data.SQLite", System.Data.SQLite.SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", System.Data.SQLite.EF6.SQLiteProviderFactory.Instance);
            // The provider services are taken from the EF6 SQLite factory and registered under the
            // System.Data.SQLite invariant name. This lets EF translate its queries for a plain
            // SQLiteConnection.
            SetProviderServices("System.Data.SQLite", (DbProviderServices)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }

    public class UploaderDbInitializer : IDatabaseInitializer<UploaderDbContext>
    {
        /// <summary>
        /// DB_VERSION is the text written as the version for freshly created tables.
        /// InitializeDatabase compares against the literal 7, so the two must change together.
        /// </summary>
        const string SETTING_VERSION = "version";
        const string DB_VERSION = "7";

        /// <summary>
        /// Single point of initializing the database 
        /// </summary>
        /// <param name="context"></param>
        public void InitializeDatabase(UploaderDbContext context)
        {
            try
            {
                // On a fresh file, CreateTables makes both tables and writes version "7", so
                // InitVersion returns 7 and nothing more runs. On a file at version 5,
                // CreateTables keeps the old tables, InitVersion returns 5, and Migrate7 rebuilds
                // them empty.
                CreateTables(context);
                if (InitVersion(context) < 7) Migrate7(context);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UploaderInitializer.InitializeDatabase. Error initializing Uploader database");
                // Rethrowing lets the failure reach whichever query triggered initialization.
                throw;
            }
        }

        /// <summary>
        /// Create tables if not exist
        /// </summary>
        /// <param name="context"></param>
        private void CreateTables(UploaderDbContext context)
        {
            // CREATE TABLE IF NOT EXISTS leaves an existing table unchanged even when its columns
            // differ from the layout below. Replacing an old table is left to Migrate7.
            Database db = context.Database;

            // System.Data.SQLite reports 0, not -1, for these DDL statements, also when the table
            // already exists, so the version row is written only while there is none.
            int changes = -1;
            // create settings table
            changes = db.ExecuteSqlCommand("CREATE TABLE IF NOT EXISTS `__Settings` (`Name` TEXT NOT NULL PRIMARY KEY,`Value` TEXT)");
            if (changes != -1 && InitVersion(context) == 0)
            {
                // The version is stored as the text "7", which InitVersion parses back to an
                // integer.
                db.ExecuteSqlCommand("INSERT INTO `__Settings` (`Name`, `Value`) VALUES (@p0, @p1)", SETTING_VERSION, DB_VERSION);
                Log.Info("UploaderInitializer.CreateTables. __Settings table has been created. Schema version set to 7");
            }

            // create UploadFiles table 
            changes = db.ExecuteSqlCommand("CREATE TABLE IF NOT EXISTS `UploadFiles` (\n" +
                                            "\t`Id`\tINTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,\n" +
                                            "\t`DateAdded`\tTEXT NOT NULL,\n" +
                                            "\t`Storage`\tINTEGER NOT NULL,\n" +
                                            "\t`Status`\tINTEGER NOT NULL,\n" +
                                            "\t`BomDocumentType`\tTEXT NOT NULL,\n" +
                                            "\t`BomDocumentId`\tTEXT NOT NULL,\n" +
                                            "\t`RequestId`\tTEXT NOT NULL,\n" +
                                            "\t`ProjectName`\tTEXT NOT NULL,\n" +
                                            "\t`SourceIdsStored`\tTEXT NOT NULL,\n" +
                                            "\t`ParentIdsStored`\tTEXT,\n" +
                                            "\t`FilePath`\tTEXT NOT NULL,\n" +
                                            "\t`FileType`\tTEXT NOT NULL,\n" +
                                            "\t`FileDelete`\tINTEGER NOT NULL,\n" +
                                            "\t`StorageLink`\tTEXT,\n" +
                                            "\t`StorageId`\tTEXT,\n" +
                                            "\t`IsProcessed`\tINTEGER NOT NULL,\n" +
                                            "\t`CloudConfiguration` TEXT NOT NULL\n" + 
                                            ");");
            if (changes != -1)
            {
                Log.Info("UploaderInitializer.CreateTables. UploadFiles table has been created. Schema version set to 7");
            }
        }

        /// <summary>
        /// Returns the stored schema version, or 0 when there is no version row or its value is not
        /// an integer. Name is the primary key, so at most one row matches. The query requires
        /// __Settings to exist, which is why CreateTables runs before the version is read.
        /// </summary>
        private int InitVersion(UploaderDbContext context)
        {
            var query = context.Database.SqlQuery(typeof(string), "SELECT Value from `__Settings` WHERE Name = @p0", SETTING_VERSION);
            int version = 0;
            foreach (var versionString in query)
            {
                // For example, "7" sets version to 7, while "abc" leaves it at 0.
                if (Int32.TryParse((string)versionString, out int value)) { version = value; }
            }
            Log.Debug("UploaderInitializer.InitVersion. Schema version is {0}", version);
            return version;
        }

        /// <summary>
        /// Creates an UploadFiles layout that keeps the four configuration fields in separate
        /// Configuration_ columns. It inserts the version row as 1 instead of updating an existing
        /// row.
        /// </summary>
        private void Migrate1(UploaderDbContext context)
        {
            Log.Debug("UploaderInitializer.Migrate1. Applying migration 1");
            var db = context.Database;

            db.ExecuteSqlCommand("CREATE TABLE IF NOT EXISTS `UploadFiles` (\n" +
                                    "`Id` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,\n" +
                                    "`Storage` INTEGER NOT NULL,\n" +
                                    "`BomDocumentId` TEXT NOT NULL,\n" +
                                    "`SourceIdsStored` TEXT NOT NULL,\n" +
                                    "`Status` INTEGER NOT NULL,\n" +
                                    "`Delete` INTEGER NOT NULL,\n" +
                                    "`DateAdded` TEXT NOT NULL,\n" +
                                    "`FilePath` TEXT NOT NULL,\n" +
                                    "`StorageLink` TEXT,\n" +
                                    "`Configuration_SelsaRixUrl` TEXT NOT NULL,\n" +
                                    "`Configuration_SelsaRixLogin` TEXT NOT NULL,\n" +
                                    "`Configuration_SelsaRixPassword` TEXT NOT NULL,\n" +
                                    "`Configuration_StorageToken` TEXT NOT NULL\n" +
                                ")");
            Log.Debug("UploaderInitializer.Migrate1. Table UploadFiles is created");
            db.ExecuteSqlCommand("INSERT INTO `__Settings` (`Name`, `Value`) VALUES (@p0, @p1)", SETTING_VERSION, 1);
            Log.Debug("UploaderInitializer.Migrate1. Switched to version 1");
        }

        /// <summary>
        /// Migrate2 to Migrate4 each add columns with ALTER TABLE and then update the version row.
        /// ADD COLUMN adds nullable TEXT, so rows already present get NULL in the new column.
        /// </summary>
        private void Migrate2(UploaderDbContext context)
        {
            Log.Debug("UploaderInitializer.Migrate2. Applying migration 2");
            var db = context.Database;

            // add db column ProjectName
            db.ExecuteSqlCommand("ALTER TABLE `UploadFiles` ADD COLUMN `ProjectName` TEXT");
            Log.Debug("UploaderInitializer.Migrate2. Field ProjectName is added to table UploadFiles");
            // store version string
            db.ExecuteSqlCommand("UPDATE `__Settings` SET `Value` = @p0 WHERE `Name` = @p1", 2, SETTING_VERSION);
            Log.Debug("UploaderInitializer.Migrate2. Switched to version 2");
        }

        private void Migrate3(UploaderDbContext context)
        {
            Log.Debug("UploaderInitializer.Migrate3. Applying migration3");
            var db = context.Database;

            // add db column RequestId
            db.ExecuteSqlCommand("ALTER TABLE `UploadFiles` ADD COLUMN `RequestId` TEXT");
            Log.Debug("UploaderInitializer.Migrate3. Field RequestId is added to table UploadFiles");
            // update schema version
            db.ExecuteSqlCommand("UPDATE `__Settings` SET `Value` = @p0 WHERE `Name` = @p1", 3, SETTING_VERSION);
            Log.Debug("UploaderInitializer.Migrate3. Switched to version 3");
        }

        private void Migrate4(UploaderDbContext context)
        {
            Log.Debug("UploaderInitializer.Migrate4. Applying migration4");
            var db = context.Database;

            // add db column FileType
            db.ExecuteSqlCommand("ALTER TABLE `UploadFiles` ADD COLUMN `FileType` TEXT");
            Log.Debug("UploaderInitializer.Migrate4. Field FileType is added to table UploadFiles");
            // add db column BomDocumentType
            db.ExecuteSqlCommand("ALTER TABLE `UploadFiles` ADD COLUMN `BomDocumentType` TEXT");
            Log.Debug("UploaderInitializer.Migrate4. Field FileType is added to table UploadFiles");
            // update schema version
            db.ExecuteSqlCommand("UPDATE `__Settings` SET `Value` = @p0 WHERE `Name` = @p1", 4, SETTING_VERSION);
            Log.Debug("UploaderInitializer.Migrate4. Switched to version 4");
        }

        private void Migrate5(UploaderDbContext context)
        {
            Log.Info("UploaderInitializer.Migrate5. Applying migration6");
            Database db = context.Database;

            // add columns
            db.ExecuteSqlCommand("ALTER TABLE `UploadFiles` ADD COLUMN `ParentIdsStored` TEXT");
            db.ExecuteSqlCommand("ALTER TABLE `UploadFiles` ADD COLUMN `CloudConfiguration` TEXT");

            // switch to new version
            db.ExecuteSqlCommand("UPDATE `__Settings` SET 'Value' = @p1 WHERE `Name` = @p0", SETTING_VERSION, 5);
            Log.Debug("UploaderInitializer.Migrate5. Switched to version 5");
        }

        /// <summary>
        /// Folds the four Configuration_ columns into the Base64-of-JSON form that
        /// UploadFile.CloudConfiguration reads. It then rebuilds the table: rename it, create the
        /// current layout through CreateTables, copy the rows across, and drop the renamed copy.
        /// </summary>
        private void Migrate6(UploaderDbContext context)
        {
            Log.Info("UploaderInitializer.Migrate6. Applying migration6");
            Database db = context.Database;

            // Builds a JSON object column by column through string concatenation. For example, the
            // URL "u" gives {"SelsaRixUrl":"u", then the other fields, then the closing }. Values
            // are not escaped, so a quote inside a value produces invalid JSON.
            db.ExecuteSqlCommand("UPDATE UploadFiles SET CloudConfiguration = '{'");
            db.ExecuteSqlCommand("UPDATE UploadFiles SET CloudConfiguration = CloudConfiguration || '\"SelsaRixUrl\":\"' || Configuration_SelsaRixUrl || '\"'");
            db.ExecuteSqlCommand("UPDATE UploadFiles SET CloudConfiguration = CloudConfiguration || ',\"SelsaRixLogin\":\"' || Configuration_SelsaRixLogin || '\"'");
            db.ExecuteSqlCommand("UPDATE UploadFiles SET CloudConfiguration = CloudConfiguration || ',\"SelsaRixPassword\":\"' || Configuration_SelsaRixPassword || '\"'");
            db.ExecuteSqlCommand("UPDATE UploadFiles SET CloudConfiguration = CloudConfiguration || ',\"StorageToken\":\"' || Configuration_StorageToken || '\"'");
            db.ExecuteSqlCommand("UPDATE UploadFiles SET CloudConfiguration = CloudConfiguration || '}'");

            var configurations = db.SqlQuery<string>("SELECT CloudConfiguration FROM UploadFiles");
            foreach(var conf in configurations)
            {
                var jsonBase64 = GarmeTia.Utils.Base64Encode(conf);
                // Rows are matched by their old JSON text, so all rows with identical settings are
                // rewritten together by one statement.
                db.ExecuteSqlCommand("UPDATE UploadFiles SET 'CloudConfiguration' = @p0 WHERE `CloudConfiguration` = @p1", jsonBase64, conf);
            }


            // Renaming first frees the UploadFiles name, so CreateTables can create the new layout
            // while the old rows are still available to copy.
            db.ExecuteSqlCommand("ALTER TABLE 'UploadFiles' RENAME TO 'UploadFiles_v5'");

            CreateTables(context);

            db.ExecuteSqlCommand("INSERT INTO \n" +
                                 "UploadFiles(RequestId, Storage, BomDocumentId, BomDocumentType, ProjectName, SourceIdsStored, ParentIdsStored, Status, `Delete`, DateAdded, FilePath, FileType, StorageLink, CloudConfiguration)\n" +
                                 "SELECT\t\tRequestId, Storage, BomDocumentId, BomDocumentType, ProjectName, SourceIdsStored, ParentIdsStored, Status, `Delete`, DateAdded, FilePath, FileType, StorageLink, CloudConfiguration \n" +
                                 "FROM UploadFiles_v5");

            db.ExecuteSqlCommand("DROP TABLE UploadFiles_v5");

            // switch to new version
            db.ExecuteSqlCommand("UPDATE `__Settings` SET 'Value' = @p1 WHERE `Name` = @p0", SETTING_VERSION, 6);
            Log.Debug("UploaderInitializer.Migrate6. Switched to version 6");
        }

        /// <summary>
        /// Drops both tables and lets CreateTables rebuild them. After the drop InitVersion finds
        /// no version row, so CreateTables writes "7" again. Every queued UploadFiles row is
        /// discarded.
        /// </summary>
        private void Migrate7(UploaderDbContext context)
        {
            Log.Info("UploaderInitializer.Migrate6. Applying migration6");
            Database db = context.Database;

            db.ExecuteSqlCommand("DROP TABLE __Settings");
            db.ExecuteSqlCommand("DROP TABLE UploadFiles");

            CreateTables(context);
        }
    }

    /// <summary>
    /// EF context exposing the queued uploads. DBManager constructs it with its own SQLite
    /// connection and hands ownership of that connection to the context.
    /// </summary>
    public class UploaderDbContext : DbContext
    {
        public DbSet<UploadFile> UploadFiles { get; set; }

        static UploaderDbContext()
        {
            // A static constructor runs before any instance is created, so the initializer is
            // registered before EF first initializes the database for this context type.
            Database.SetInitializer(new UploaderDbInitializer());
        }

        public UploaderDbContext() : base() { }
        public UploaderDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }
        public UploaderDbContext(DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection) { }
    }
}
