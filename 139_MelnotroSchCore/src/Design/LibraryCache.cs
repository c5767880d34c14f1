using System;
using System.IO;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Project;

namespace Melnotro.Sch.Core.Design
{
    /// <summary>
    /// The libraries a project's component variations are read from: the project's Variants
    /// library (VariantLibraryCache) and the library files the links name, found as given or
    /// beside the project.
    /// </summary>
    public class LibraryCache : IDisposable
    {
        private readonly string projectPath;
        private VariantLibraryCache variantLibraryCache;

        public LibraryCache(string projectPath)
        {
            this.projectPath = projectPath;
            variantLibraryCache = new VariantLibraryCache(projectPath);
        }

        public bool TryGetComponent(AlternateLibraryLink link, out PartDefinition part)
        {
            part = null;
            if (variantLibraryCache == null)
                return false;
            variantLibraryCache.LoadVariantLibraryIfRequired();
            return variantLibraryCache.GetComponentFromVariantLibrary(link, out part);
        }

        /// <summary>
        /// The library file of a link: its name as a path when that file exists, else the file of
        /// that name in the project's folder. The vault a link names has no file here.
        /// </summary>
        public bool GetCorrectLibraryFilePath(string libraryName, string vaultGuid, out string libraryFilePath)
        {
            libraryFilePath = null;
            if (string.IsNullOrEmpty(libraryName))
                return false;
            if (File.Exists(libraryName))
            {
                libraryFilePath = libraryName;
                return true;
            }
            string inProject = Path.Combine(Path.GetDirectoryName(projectPath) ?? string.Empty, Path.GetFileName(libraryName));
            if (!File.Exists(inProject))
                return false;
            libraryFilePath = inProject;
            return true;
        }

        public void VariantLibraryChanged() => variantLibraryCache?.VariantLibraryChanged();

        public void Dispose() => variantLibraryCache = null;
    }
}
