using System.IO;

namespace Melnotro.Sch.Base.Project
{
    /// <summary>
    /// Reads a project file: the paths its documents are written with are relative to the
    /// project file's folder unless rooted.
    /// </summary>
    public abstract class PrjReaderBase
    {
        public string ProjectFilePath { get; }

        protected PrjReaderBase(string projectFilePath)
        {
            ProjectFilePath = projectFilePath;
        }

        protected string GetProjectFileDirectory()
        {
            return Path.GetDirectoryName(ProjectFilePath) ?? string.Empty;
        }

        protected string GetFullPath(string path)
        {
            return Path.GetFullPath(path);
        }

        protected string GetFullDocumentPath(string documentPath)
        {
            return Path.IsPathRooted(documentPath) ? documentPath : GetFullPath(Path.Combine(GetProjectFileDirectory(), documentPath));
        }
    }
}
