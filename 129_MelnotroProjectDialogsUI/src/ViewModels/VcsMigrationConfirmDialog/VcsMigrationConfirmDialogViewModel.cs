/*
 * Checks the migration input in a fixed order and returns the first rule that fails: more than one
 * project, then an empty, malformed or relative path, then a path inside or holding a repository.
 * IsInRepository walks from the target up to the root looking for a .git or .svn folder at each
 * level, while the downward search looks only for .git folders.
 */
using System.IO;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.VcsMigrationConfirmDialog
{
    /// <summary>
    /// The confirmation of moving projects to version control: one project, to a folder that is
    /// a valid path and neither lies in nor holds another repository.
    /// </summary>
    public class VcsMigrationConfirmDialogViewModel : NotifyPropertyChangedBase
    {
        private string targetPath;

        public string TargetPath { get => targetPath; set => Set(ref targetPath, value); }

        public int SelectedProjectCount { get; set; }

        public MigrateValidationError Validate()
        {
            if (SelectedProjectCount > 1)
                return MigrateValidationError.MoreThenOneProjectSelected;
            // Example: "C:\work" passes, "work" fails as not rooted, and "   " fails as empty.
            if (string.IsNullOrWhiteSpace(TargetPath) || TargetPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(TargetPath))
                return MigrateValidationError.TargetPathEmptyOrInvalid;
            // The downward search runs only when the target exists, and it scans every depth below
            // it.
            if (IsInRepository(TargetPath) || (Directory.Exists(TargetPath)
                && Directory.EnumerateDirectories(TargetPath, ".git", SearchOption.AllDirectories).Any()))
                return MigrateValidationError.TargetPathInsideOrContainsAnotherRepository;
            return MigrateValidationError.None;
        }

        private static bool IsInRepository(string path)
        {
            // The walk starts at the target itself and needs no existing folder, since
            // DirectoryInfo still has parents; for C:\a\b\new with C:\a\.git present it returns
            // true.
            for (var dir = new DirectoryInfo(path); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, ".git")) || Directory.Exists(Path.Combine(dir.FullName, ".svn")))
                    return true;
            return false;
        }
    }
}
