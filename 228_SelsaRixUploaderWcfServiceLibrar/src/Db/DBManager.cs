/*
 * Keeps one lazily created Entity Framework context over a SQLite file and routes all access to
 * its UploadFiles set through a single lock. Callers stage rows with AddUploadFiles or
 * RemoveUploadFiles, and nothing reaches the file until SaveChanges runs. GetUploadFiles returns a
 * list copied out under the same lock, so callers can iterate it without holding the lock.
 */
using SelsaRix.GarmeTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SelsaRix.InternalLogger;
using System.Data.SQLite;

namespace SelsaRix.UploaderWcfServiceLibrary.Db
{
    public static class DBManager
    {
        private static UploaderDbContext uploaderDb;
        private static object dbLocker;

        public static string BasePath { get; set; }

        static DBManager()
        {
            dbLocker = new object();
            // BasePath is read only when the context is first built. Because the context is then
            // cached, changing BasePath afterwards does not move the database.
            BasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelsaRix");
        }

        public static UploaderDbContext Uploader
        {
            get
            {
                if (uploaderDb == null)
                {
                    try
                    {
                        // With an empty BasePath the directory step is skipped and Path.Combine
                        // yields just "uploader.db", which is a path relative to the current
                        // directory.
                        if (!string.IsNullOrEmpty(BasePath))
                            Directory.CreateDirectory(BasePath);
                        var dbFilePath = Path.Combine(BasePath, "uploader.db");
                        var connectionString = new SQLiteConnectionStringBuilder { DataSource = dbFilePath }.ConnectionString;
                        // Passing true gives the context ownership of the connection, so disposing
                        // the context closes it. Schema setup by UploaderDbInitializer runs on the
                        // first query, not here, so its errors surface from the methods below.
                        uploaderDb = new UploaderDbContext(new SQLiteConnection(connectionString), true);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "DBManager.UploaderContext. Error creating Uploader Db connection");
                        // An exception leaves uploaderDb null, so the next access to Uploader
                        // tries to build the context again.
                        throw;
                    }
                }
                return uploaderDb;
            }
        }

        /// <summary>
        /// Returns the list of all stored UploadFile
        /// </summary>
        /// <returns></returns>
        public static List<UploadFile> GetUploadFiles()
        {
            lock (dbLocker)
            {
                // ToList runs the query and copies the rows while the lock is held.
                return Uploader.UploadFiles.ToList();
            }
        }

        /// <summary>
        /// Remove the list of UploadFile 
        /// </summary>
        /// <returns></returns>
        public static void RemoveUploadFiles(IEnumerable<UploadFile> uploadFiles)
        {
            lock (dbLocker)
            {
                // This only marks the rows as deleted in the change tracker; a later SaveChanges
                // call writes the deletion.
                Uploader.UploadFiles.RemoveRange(uploadFiles);
            }
        }

        public static void AddUploadFiles(IEnumerable<UploadFile> uploadFiles)
        {
            lock (dbLocker)
            {
                // New rows are only tracked here; their Id values are assigned when SaveChanges
                // inserts them.
                Uploader.UploadFiles.AddRange(uploadFiles);
            }
        }

        /// <summary>
        /// Just save changes (when status changed)
        /// </summary>
        public static void SaveChanges()
        {
            lock (dbLocker)
            {
                Uploader.SaveChanges();
            }
        }
    }
}
