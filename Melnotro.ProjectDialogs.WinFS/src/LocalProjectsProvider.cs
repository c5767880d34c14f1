using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.WinFS
{
    /// <summary>The project files of a folder (by their kinds' extensions) and a project file by its path.</summary>
    internal class LocalProjectsProvider : ILocalProjectsProvider
    {
        private readonly ILocalProjectInfoProvider infoProvider;

        public LocalProjectsProvider(ILocalProjectInfoProvider infoProvider)
        {
            this.infoProvider = infoProvider;
        }

        /// <summary>The folder's project files; none for a folder that is not there or cannot be read.</summary>
        public Task<IEnumerable<LocalProject>> GetProjectsInFolderAsync(string folderPath) => Task.Run(() =>
        {
            try
            {
                return (IEnumerable<LocalProject>)Directory.EnumerateFiles(folderPath)
                    .Where(file => LocalProjectInfoProvider.TypeOf(file) != null)
                    .Select(GetProjectByPath)
                    .Where(project => project != null)
                    .ToList();
            }
            catch (IOException)
            {
                return Enumerable.Empty<LocalProject>();
            }
            catch (System.UnauthorizedAccessException)
            {
                return Enumerable.Empty<LocalProject>();
            }
        });

        /// <summary>The project of the file; null when the file is not there or is of no project kind.</summary>
        public LocalProject GetProjectByPath(string filePath)
        {
            var type = LocalProjectInfoProvider.TypeOf(filePath);
            if (type == null || !File.Exists(filePath))
                return null;
            var info = infoProvider.GetInfo(filePath);
            return new LocalProject
            {
                Path = filePath,
                Name = Path.GetFileName(filePath),
                LastModified = info.LastModified,
                Type = type.Value,
                IsManaged = info.IsManaged,
                ManagedProjectGuid = info.ManagedProjectGuid,
                VaultGuid = info.VaultGuid
            };
        }
    }
}
