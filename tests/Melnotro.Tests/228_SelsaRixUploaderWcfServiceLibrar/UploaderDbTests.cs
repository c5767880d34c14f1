/*
 * Checks the upload queue kept in SQLite. DBManager adds and saves rows in uploader.db in the test
 * folder, and an UploaderDbContext opened on that file over a separate connection reads them back,
 * configuration included. The other tests each use a database file of their own to check schema
 * versioning. There, the version row in __Settings decides whether the existing tables are kept or
 * dropped and rebuilt.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary;
using SelsaRix.UploaderWcfServiceLibrary.Db;
using Xunit;
using UploadConfiguration = SelsaRix.UploaderWcfServiceLibrary.Db.UploadConfiguration;
using UploadFile = SelsaRix.UploaderWcfServiceLibrary.Db.UploadFile;

namespace Melnotro.Tests.SelsaRixUploader
{
    /// <summary>The queue of files in the uploader's SQLite file (DBManager, UploaderDbInitializer).</summary>
    [Collection("SelsaRix uploader")]
    public class UploaderDbTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so UploaderEnvironment.Use runs before each one.
        /// </summary>
        public UploaderDbTests() => UploaderEnvironment.Use();

        /// <summary>
        /// Every field is set, including a nested UploadConfiguration, so storing and reading back
        /// covers the configuration as well.
        /// </summary>
        private static UploadFile NewRow(string requestId) => new UploadFile
        {
            Storage = EStorageType.Dropbox,
            Status = EUploadStatus.New,
            BomDocumentType = "ItemsDocument",
            BomDocumentId = "bom-1",
            RequestId = requestId,
            ProjectName = "Project",
            SourceId = "src-1",
            FilePath = "/tmp/a.pdf",
            FileType = "PDF",
            DateAdded = DateTime.Now,
            Configuration = new UploadConfiguration { SelsaRixUrl = "http://localhost/api", SelsaRixLogin = "me", SelsaRixPassword = "pw", StorageToken = "dG9rZW4=" },
        };

        // Another connection string text makes Entity Framework run the initializer again, as a
        // new process of the service does.
        private static UploaderDbContext Open(string file, string extra = "") =>
            new UploaderDbContext(new SQLiteConnection("Data Source=" + file + extra), true);

        [Fact]
        public void QueuedFileIsStoredInTheSqliteFileWithItsConfiguration()
        {
            var requestId = Guid.NewGuid().ToString();
            // Adding and saving are separate calls. The row is later looked up by a fresh GUID
            // request id, so rows left by other tests cannot match.
            DBManager.AddUploadFiles(new[] { NewRow(requestId) });
            DBManager.SaveChanges();

            // A second context on its own connection to the same file shows the row was written to
            // the file.
            using (var db = Open(Path.Combine(UploaderEnvironment.Folder, "uploader.db")))
            {
                var row = db.UploadFiles.Single(f => f.RequestId == requestId);
                Assert.Equal(EStorageType.Dropbox, row.Storage);
                Assert.Equal("src-1", row.SourceId);
                Assert.Equal("me", row.Configuration.SelsaRixLogin);
                Assert.Equal("dG9rZW4=", row.Configuration.StorageToken);
            }
        }

        [Fact]
        public void QueueOfTheCurrentSchemaSurvivesReopening()
        {
            // A database file of its own, so the schema checks start from an empty or hand-built
            // database.
            var file = Path.Combine(UploaderEnvironment.Folder, Guid.NewGuid().ToString("N") + ".db");
            using (var db = Open(file))
            {
                db.UploadFiles.Add(NewRow("kept"));
                db.SaveChanges();
            }

            // Pooling=False changes the connection string text, which makes the initializer run
            // again as the comment above explains. It also keeps a pooled connection from being
            // reused.
            using (var db = Open(file, ";Pooling=False"))
            {
                Assert.Equal("kept", db.UploadFiles.Single().RequestId);
                // The current version is 7. Because the stored version matches, the row queued
                // earlier survives the second initialization.
                Assert.Equal(new[] { "7" }, db.Database.SqlQuery<string>("SELECT Value FROM __Settings WHERE Name = 'version'").ToArray());
            }
        }

        [Fact]
        public void QueueOfAnOlderSchemaIsDroppedAndTheTablesBuiltAgain()
        {
            var file = Path.Combine(UploaderEnvironment.Folder, Guid.NewGuid().ToString("N") + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Builds by hand a database marked version 6 with one row in a reduced UploadFiles
                // table.
                command.CommandText = "CREATE TABLE __Settings (Name TEXT NOT NULL PRIMARY KEY, Value TEXT);" +
                                      "INSERT INTO __Settings VALUES ('version', '6');" +
                                      "CREATE TABLE UploadFiles (Id INTEGER PRIMARY KEY, FilePath TEXT);" +
                                      "INSERT INTO UploadFiles (FilePath) VALUES ('/old/file.pdf');";
                command.ExecuteNonQuery();
            }

            using (var db = Open(file))
            {
                // Version 6 differs from 7, so the old table and its row were dropped and the
                // tables built again. The version now reads 7.
                Assert.Empty(db.UploadFiles.ToList());
                Assert.Equal(new[] { "7" }, db.Database.SqlQuery<string>("SELECT Value FROM __Settings WHERE Name = 'version'").ToArray());
            }
        }
    }
}
