using ExportProject.Project;

namespace ExportProject.Client
{
    /// <summary>
    /// Where an export goes: it is cleaned first, receives each exported document, then the
    /// project's details, and Finish writes the package under the result path (its file name
    /// returned). GetPath is the folder the export's files are written to.
    /// </summary>
    public interface IExporterClient
    {
        void Cleanup();

        void CreateDocument(object document);

        void CreateProject(ProjectDetails projectDetails);

        string Finish(string resultPath);

        string GetPath();
    }
}
