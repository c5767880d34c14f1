/*
 * Stores per-user settings in a work directory: a list of recent paths as plain text lines, and
 * wizard settings as XML. The directory is resolved on first use and then reused. Read and write
 * failures are logged rather than thrown, so callers get an empty list, a null settings object, or
 * a file that was not saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using TaskingPinMapper.Common;

namespace TaskingPinMapper.Model
{
    public class FileManager
    {
        private const string WizardSettingsName = "TaskingPinMapperWizard.cfg";
        private const string ResentFilePathName = "ResentFilePathes.cfg";
        private string? workDirectory;

        /// <summary>
        /// Resolved on first access and then cached, so a fallback directory chosen at that point
        /// is kept for the lifetime of the instance.
        /// </summary>
        private string WorkDirectory => workDirectory ?? (workDirectory = GetOrCreateDirectory());
        private readonly LogWritter log = new LogWritter();

        public List<string> LoadResentFilePathes()
        {
            var filePath = GetFilePath(ResentFilePathName);
            if (File.Exists(filePath))
                try
                {
                    // Duplicate lines are dropped and first occurrences keep their order, e.g. a,
                    // b, a loads as a, b.
                    return File.ReadAllLines(filePath).Distinct().ToList();
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{0} cannot be loaded.", filePath), ex);
                }
            return new List<string>();
        }

        public void SaveResentFilePathes(IEnumerable<string> pathes)
        {
            if (pathes == null) throw new ArgumentNullException(nameof(pathes));
            var filePath = GetFilePath(ResentFilePathName);
            // A failed delete is only logged; the write below still runs and may fail or succeed
            // on its own.
            if (File.Exists(filePath))
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{0} cannot be deleted.", filePath), ex);
                }
            try
            {
                File.WriteAllLines(filePath, pathes);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("{0} cannot be saved.", filePath), ex);
            }
        }

        public Config.WizardSettings LoadWizardSettings()
        {
            var filePath = GetFilePath(WizardSettingsName);
            if (File.Exists(filePath))
            {
                try
                {
                    using (var reader = new StreamReader(filePath))
                    {
                        return reader.XmlDeserializeFromReader<Config.WizardSettings>();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{0} cannot be loaded.", filePath), ex);
                }
            }
            // A missing or unreadable file gives null despite the non-nullable return type, so
            // callers must check for it.
            return null!;
        }

        private string GetFilePath(string groupName)
        {
            return Path.Combine(WorkDirectory, groupName);
        }

        private string GetOrCreateDirectory()
        {
            string appDataPath;
            var clientAPIInterface = GlobalVars.Client.GetClientAPI();
            if (clientAPIInterface == null)
            {
                // Without a client API, the directory of the running executable is used as the
                // base.
                appDataPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            }
            else
            {
                appDataPath = Path.GetDirectoryName(clientAPIInterface.SpecialFolder_MelnotroAllUserApplicationData());
            }
            // Adds a subfolder per user under the base, named after the current user name.
            var directory = Path.Combine(appDataPath, "TaskingPinMapper", Environment.UserName);
            if (!Directory.Exists(directory))
                try
                {
                    Directory.CreateDirectory(directory);
                }
                catch (Exception ex)
                {
                    // If the folder cannot be created, settings files go directly into the base
                    // directory.
                    directory = appDataPath;
                    log.Error(ex);
                }
            return directory;
        }
    }
}
