using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Vcs.Common.Classes;

namespace Melnotro.Vcs.SVN.Unicode.Utils
{
    /// <summary>
    /// Moves an SVN working copy to a Git repository (not in the first commit; written from its
    /// callers): the working copy's files, without SVN's own folders, are copied under the Git
    /// project's folder at the same relative places, added and committed there in one commit.
    /// </summary>
    public static class SVNMigrateHelper
    {
        /// <summary>The files below the folder, leaving out those in folders of the given name (".svn").</summary>
        public static IEnumerable<string> GetFilesInRepositoryFolder(string folder, string excludedFolderName) =>
            Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
                .Where(file => !file.Substring(folder.Length).Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    .Any(part => string.Equals(part, excludedFolderName, StringComparison.OrdinalIgnoreCase)));

        public static void Migrate(IGitVcsProject targetProject, string targetRepositoryPath, SVNConnectionString connection)
        {
            var source = connection.WorkingCopyFullPath;
            var names = new VcsFileNames();
            foreach (var file in GetFilesInRepositoryFolder(source, SVNConsts.SVNDir))
            {
                var target = Path.Combine(targetRepositoryPath, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
                names.Add(target);
            }
            var comment = "Migrated from SVN " + connection.ExportTo_URL(string.Empty);
            targetProject.Add(names, comment, default, default);
            targetProject.Commit(names, comment);
        }
    }
}
