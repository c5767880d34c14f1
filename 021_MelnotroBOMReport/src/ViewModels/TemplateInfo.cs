using System;
using System.IO;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// A report template: no template, a file (one of the host's local templates, or one the user
    /// picked) or a vault item revision. Two templates are equal when they have the same location,
    /// file name (without regard to case) and vault, item and revision.
    /// </summary>
    public class TemplateInfo
    {
        public static readonly TemplateInfo NoTemplate = new TemplateInfo(TemplateLocation.None, "", "[No Template]");

        public TemplateInfo(TemplateLocation location, string fileName, string displayName, bool isSystem = false,
            string vaultGuid = null, string itemGuid = null, string revisionGuid = null)
        {
            Location = location;
            FileName = fileName ?? "";
            DisplayName = displayName;
            IsSystem = isSystem;
            VaultGuid = vaultGuid;
            ItemGuid = itemGuid;
            RevisionGuid = revisionGuid;
        }

        public TemplateLocation Location { get; }
        public string FileName { get; }
        public string DisplayName { get; }
        public string VaultGuid { get; }
        public string ItemGuid { get; }
        public string RevisionGuid { get; }

        /// <summary>One of the templates the host lists from its template folders.</summary>
        public bool IsSystem { get; }

        public bool IsFromVault => Location == TemplateLocation.VaultLatest || Location == TemplateLocation.VaultRevision;

        /// <summary>Whether the configuration keeps the file name relative to the project.</summary>
        public bool FileNameIsRelative { get; set; }

        /// <summary>Only a file the user picked can be kept relative to the project.</summary>
        public bool SupportsRelativePath => Location == TemplateLocation.Local && !IsSystem;

        /// <summary>A user's template file.</summary>
        public static TemplateInfo LocalFile(string fileName, bool fileNameIsRelative)
        {
            return new TemplateInfo(TemplateLocation.Local, fileName, Path.GetFileName(fileName)) { FileNameIsRelative = fileNameIsRelative };
        }

        /// <summary>A path that names a file but no root ("Templates\BOM.xlt", "BOM.xlt").</summary>
        public static bool IsPathRelative(string path)
        {
            return !string.IsNullOrEmpty(path) && !Path.IsPathRooted(path);
        }

        public override bool Equals(object obj)
        {
            return obj is TemplateInfo other
                && other.Location == Location
                && string.Equals(other.FileName, FileName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(other.VaultGuid, VaultGuid, StringComparison.OrdinalIgnoreCase)
                && string.Equals(other.ItemGuid, ItemGuid, StringComparison.OrdinalIgnoreCase)
                && string.Equals(other.RevisionGuid, RevisionGuid, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode() => Location.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(FileName);

        public override string ToString() => DisplayName;
    }
}
