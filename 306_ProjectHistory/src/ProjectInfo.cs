/*
 * Holds an immutable snapshot of a project: its identity, vault, history URL and flags. The
 * constructor turns null strings into empty ones (except DefaultPcbType) and derives Id from the
 * path, falling back to the managed GUID. A project without a file name, or with neither a path
 * nor a GUID, cannot be constructed.
 */
using System;

namespace ProjectHistory
{
    public class ProjectInfo
    {
        public ProjectInfo(
            string managedProjectGuid,
            string fileName,
            string vaultGuid,
            string path,
            string projectHistoryUrl,
            string defaultPcbType,
            bool canShowLocalChanges,
            bool isSharedWithMe,
            bool isSolution,
            bool isActive)
        {
            this.ManagedProjectGuid = managedProjectGuid ?? string.Empty;
            // A null file name throws NullReferenceException instead of being replaced with an
            // empty string.
            this.FileName = fileName ?? throw new NullReferenceException(nameof(fileName));
            this.VaultGuid = vaultGuid ?? string.Empty;
            this.Path = path ?? string.Empty;
            this.ProjectHistoryUrl = projectHistoryUrl ?? string.Empty;
            // Unlike the other strings, DefaultPcbType is kept as given and may be null.
            this.DefaultPcbType = defaultPcbType;
            this.CanShowLocalChanges = canShowLocalChanges;
            this.IsSharedWithMe = isSharedWithMe;
            this.IsSolution = isSolution;
            this.IsActive = isActive;
            // A local path takes precedence over the GUID, so a project with both is identified by
            // its path.
            this.Id = string.IsNullOrEmpty(this.Path) ? this.ManagedProjectGuid : this.Path;
            if (string.IsNullOrEmpty(this.Id))
            {
                throw new ArgumentException("Project Id cannot be empty");
            }
        }

        public string Id { get; }

        public string ManagedProjectGuid { get; }

        public string FileName { get; }

        public string VaultGuid { get; }

        public string Path { get; }

        public string DefaultPcbType { get; }

        public bool CanShowLocalChanges { get; }

        public bool IsSharedWithMe { get; }

        public bool IsSolution { get; }

        public bool IsActive { get; }

        public string ProjectHistoryUrl { get; }

        /// <summary>
        /// Derived only from whether ProjectHistoryUrl is non-empty; it does not check any live
        /// server connection.
        /// </summary>
        public bool IsConnected => !string.IsNullOrEmpty(this.ProjectHistoryUrl);
    }
}
